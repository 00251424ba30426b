/*
 * Runs the level's pause, exit, sit, failure and completion screens through shared static flags.
 * ispauseActive mutes audio here and freezes soldiers elsewhere, missiles holds the air-strike
 * count, and issita reflects the sit toggle. Failure and completion are latched by isfailed and
 * iscomplete, then shown by Update after a frame delay. iscomplete also saves the next unlocked
 * level under the opl key that LevelsScript reads, and resetvalue restores the statics before
 * another run.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour
{
    public GameObject failed;
    public GameObject pause;
    public GameObject complete;
    public GameObject butttons;
    public GameObject exit;
    public GameObject sitbutttons;
    public static bool issita=false;
    public GameObject allmanus;
    public GameObject loading;
    public GameObject player;
    public static int missiles;
    public TextMesh mi;


	bool isfailed1,iscomplete1;
	int counter;
	public static bool ispauseActive;
    int opl;


	void Start () 
	{
        // opl is the highest unlocked level index, read once here, so iscomplete compares against
        // the value at level start.
        opl = PlayerPrefs.GetInt("opl");

        // Levels with 16 to 19 enemies grant 1 missile and 20 or more grant 2. Smaller levels
        // leave missiles as it was, which resetvalue sets to 0.
        if (DeadEnemyCountScritp.totalEnimies >= 16)
        {
            missiles = 1;
        }
        if (DeadEnemyCountScritp.totalEnimies >= 20)
        {
            missiles = 2;
        }
	}
	
	
	void Update () 
	{
        mi.text = missiles.ToString();

		if(ispauseActive)
		{
			AudioListener.volume=0;
		}
		else
		{
			AudioListener.volume=1;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isexit();
		}
		// Failure and completion wait 10 frames before pausing and 20 before showing their panel,
		// and both use the one counter.
		if(isfailed1)
		{
			counter++;
			if(counter==10)
			{
				ispauseActive=true;
			}
			if(counter==20)
			{
				counter=0;
				isfailed1=false;
				failed.SetActive(true);
			}
		}
		if(iscomplete1)
		{
			counter++;
			if(counter==10)
			{
				ispauseActive=true;
			}
			if(counter==20)
			{
				counter=0;
				iscomplete1=false;
				complete.SetActive(true);
			}
		}

	}
	public void ispause(bool a)
	{
		if(a)
		{
			butttons.SetActive(false);
			pause.SetActive(true);
			ispauseActive=true;
            player.GetComponent<GunHanddle>().Ongamecomplete();
            player.GetComponent<FPSInputController>().enabled=false;
		}
		else
		{
			butttons.SetActive(true);
			pause.SetActive(false);
			ispauseActive=false;
			// Player control comes back only while the sit buttons are showing, since issit
			// disables it otherwise.
			if(sitbutttons.activeSelf)
			{
                player.GetComponent<FPSInputController>().enabled=true;
			}
		}
	}
	public void isfailed()
	{
		butttons.SetActive(false);
		isfailed1=true;
        player.GetComponent<GunHanddle>().Ongamecomplete();
        player.GetComponent<FPSInputController>().enabled=false;
	}
	public void iscomplete()
	{
        // Each branch matches totalEnimies to 6 + 2 × opl, so only finishing the newest unlocked
        // level raises opl. With opl 2, a 10-enemy level saves 3, while replaying the 6-enemy
        // level saves nothing; the last branch lifts opl to 9.
        if (DeadEnemyCountScritp.totalEnimies == 6 && opl == 0)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 8 && opl == 1)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 10 && opl == 2)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 12 && opl == 3)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 14 && opl == 4)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 16 && opl == 5)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 18 && opl == 6)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 20 && opl == 7)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
        else if (DeadEnemyCountScritp.totalEnimies == 22 && opl == 8)
        {
            PlayerPrefs.SetInt("opl", opl + 1);
        }
            
		butttons.SetActive(false);
		iscomplete1=true;
        player.GetComponent<GunHanddle>().Ongamecomplete();
        player.GetComponent<FPSInputController>().enabled=false;
	}
    public void resetvalue()
    {
        ispauseActive = false;
        loading.SetActive(true);
        missiles = 0;
        DeadEnemyCountScritp.deadEnemy = 0;
        PlayerHealthScript.playerhealth = 200;
        issita = false; 
    }
     /// <summary>
     /// Escape toggles this exit panel. Closing it unpauses only if no pause, complete or failed
     /// panel is open.
     /// </summary>
     public void isexit()
     {
     	if(!exit.activeSelf)
     	{
              
          allmanus.SetActive(false);
          exit.SetActive(true);
          ispauseActive = true;
          player.GetComponent<GunHanddle>().Ongamecomplete();
          player.GetComponent<FPSInputController>().enabled=false;
           
     	}
     	else
     	{
          allmanus.SetActive(true);    
          exit.SetActive(false);
          if(!pause.activeSelf && !complete.activeSelf && !failed.activeSelf)
          {
              ispauseActive=false;
              if(sitbutttons.activeSelf)
              {
                player.GetComponent<FPSInputController>().enabled=true;
              }
             
          }
     	}
     }
     /// <summary>
     /// Showing the sit buttons clears issita and restores control; hiding them sets issita and
     /// disables the controller.
     /// </summary>
     public void issit()
     {
     	if(!sitbutttons.activeSelf)
     	{
     		sitbutttons.SetActive(true);
            issita = false; 
     		player.GetComponent<FPSInputController>().enabled=true;
     	}
     	else
     	{
            issita = true; 
     		sitbutttons.SetActive(false);
     		player.GetComponent<FPSInputController>().enabled=false;
     	}
     }

}
