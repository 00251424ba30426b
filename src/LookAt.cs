/*
 * Turns the object at start to face one of three transforms picked at random; the int overload of
 * Random.Range excludes 3, so q is 0, 1 or 2.
 */
using UnityEngine;

public class lookat : MonoBehaviour
{

    public Transform firstlocation;
    public Transform secondlocation;
    public Transform thirdlocation;
	void Start () 
	{
        int q = Random.Range(0, 3);
		if(q==0)
		{
        	transform.LookAt(firstlocation);
		}
		else if(q==1)
		{
			transform.LookAt(secondlocation);
		}
		else if(q==2)
		{
			transform.LookAt(thirdlocation);
		}
	}
	
	
	void Update ()
    {
      
	}
}
