/*
 * Pointer presses on the UI camera's left or right colliders switch from the normal and gun
 * cameras to the soldier camera. Left also turns the soldier to 270 yaw and sets isLeft, after
 * which Update moves it toward c3 at 5 units per second.
 */
using UnityEngine;

public class Playermovement : MonoBehaviour
{
    public GameObject soljer;
    public GameObject soljercam;
    public GameObject player;
    public GameObject ncam;
    public GameObject gcam;
    RaycastHit hit;
    public Camera uicam;
    Ray ray;
    public GameObject c3;
    public GameObject c1;
    public GameObject c2;
    public GameObject changeGun;
    public bool isLeft;
	void Start () 
	{
		
	}
	
	
	void Update () 
	{
        if (isLeft)
        {
            // isLeft is never cleared here, so the soldier keeps heading for c3 until it stands on
            // it.
            soljer.transform.position = Vector3.MoveTowards(soljer.transform.position, c3.transform.position, 5*Time.deltaTime);
        }
        ray = uicam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.name == "left")
                {
                    ncam.SetActive(false);
                    gcam.SetActive(false);
                 	soljer.transform.localEulerAngles = new Vector3(0,270,0);
                    isLeft = true;
                    soljercam.SetActive(true);
                }
                if (hit.collider.name == "right")
                {
                    ncam.SetActive(false);
                    gcam.SetActive(false);
                    soljercam.SetActive(true);
                }
            }
        }
	
	}
}
