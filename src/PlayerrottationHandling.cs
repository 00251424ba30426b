/*
 * Keeps local yaw between 20 and 100 degrees. Values from 20 to 100 are left alone, values above
 * 100 and below 250 snap to 100, and values of 250 or more or below 20 snap to 20; so 180 gives
 * 100 and 350 gives 20.
 */
using UnityEngine;

public class PlayerrottationHandling : MonoBehaviour
{
	void Start () 
	{
		
	}
	
	
	void Update ()
    {


        if (transform.localEulerAngles.y <= 100 && transform.localEulerAngles.y >= 20)
        {
		}
            else if(transform.localEulerAngles.y < 250)
            {
                if(transform.localEulerAngles.y > 20)
                {
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 100, transform.localEulerAngles.z);
                }
            }
            if(transform.localEulerAngles.y >= 250 || transform.localEulerAngles.y < 20)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 20, transform.localEulerAngles.z);
		
		    }
    }
}
