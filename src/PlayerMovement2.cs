/*
 * Moves a soldier between cover points. LeftButton and RightButton hide the buttons and cameras,
 * turn the soldier and start moving it to c3 or c1, stop the gun and disable the player's
 * controller. ChangeState ends the move, restores the buttons and cameras, and places the player
 * above where the soldier stopped.
 */
using UnityEngine;

public class PlayerMovement2 : MonoBehaviour
{
    public GameObject soldier;
    public GameObject soldierParent;
    public GameObject player;

    bool ismove;
    public GameObject c3;    //left
    public GameObject c1;   //right
    public GameObject c2;
    public GameObject positon;
    public GameObject buttons;
    public GameObject ncam;
    public GameObject gcam;
	void Start () 
	{
	}
	
	
	void Update () 
	{
       
        if (ismove)
        {
            // Moves at 10 units per second toward whichever point the last button chose, stopping
            // exactly on it.
            soldier.transform.position = Vector3.MoveTowards(soldier.transform.position, positon.transform.position, 10 * Time.deltaTime);
        }
	}
    public void LeftButton()
    {
        buttons.SetActive(false);
        ismove = true;
        positon = c3;
        ncam.SetActive(false);
        gcam.SetActive(false);
        soldier.transform.localEulerAngles = new Vector3(0, 0, 0);
		soldier.transform.parent.gameObject.SetActive(true);
		player.GetComponent<GunHanddle>().Ongamecomplete();
          player.GetComponent<FPSInputController>().enabled=false;
        soldier.GetComponent<SimpleAnimController>().RestValue();
    }
    public void RightButton()
    {
        buttons.SetActive(false);
        positon = c1;
        ismove = true;
        ncam.SetActive(false);
        gcam.SetActive(false);
        // Right turns the soldier to -180 yaw, opposite the 0 set by LeftButton.
        soldier.transform.localEulerAngles = new Vector3(0, -180, 0);
		soldier.transform.parent.gameObject.SetActive(true);
        soldier.GetComponent<SimpleAnimController>().RestValue();
        player.GetComponent<GunHanddle>().Ongamecomplete();
          player.GetComponent<FPSInputController>().enabled=false;
    }
    public void ChangeState(bool a)
    {
		 ismove=false;
		buttons.SetActive(true);   
        ncam.SetActive(a);
        gcam.SetActive(a);
		    player.GetComponent<FPSInputController>().enabled=true;
		soldier.transform.parent.gameObject.SetActive(!a);
		// The player is placed 2 units above the soldier; the soldier object stays shown only when
		// a is false.
		player.transform.position=soldier.transform.position+new Vector3(0,2,0);
		player.GetComponent<FPSInputController>().enabled=true;
    }
}
