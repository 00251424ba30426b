/*
 * Enemy soldier controller. It walks toward its lookat target until a trigger named Enemycolider
 * stops it, then swaps to controller b and faces the player. While a fireing-tagged animation
 * state is active it fires once per entry, and clicks on the airfire collider start a 30-frame air
 * strike. Its animator is off while GAMEStates.ispauseActive is set, and EnemyHealthScript removes
 * this component when the soldier dies.
 */
using UnityEngine;

public class SoldierScript : MonoBehaviour
{
    Animator animator;
    public RuntimeAnimatorController b;
    public Transform lookat;
    public EnemyGunScript gun;
    bool istransform;
    Transform player;
    public GameObject u;
    Ray ray;
    RaycastHit hit;
    Camera uicam;
    bool isairfire;
    /// <summary>
    /// Air-strike frame counter: 0 means idle, 1 to 29 means running, and it resets on 30 when the
    /// object is destroyed.
    /// </summary>
    int i;
    /// <summary>
    /// Shots fired in the current fireing state; reset to 0 when the state ends so the next entry
    /// fires again.
    /// </summary>
    int j;
	void Start () 
	{
			istransform=true;
            player = GameObject.FindWithTag("Player").transform;
            animator = gameObject.GetComponent<Animator>();
            uicam = GameObject.FindWithTag("uicam").GetComponent<Camera>();
	}

    void Update()
    {
        if (GAMEStates.ispauseActive)
        {
            animator.enabled = false;
        }
        else
        {
            animator.enabled = true;
        }

        if (!GAMEStates.ispauseActive)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("fireing"))
            {
                if (j == 0)
                {
                    gun.Shoot(transform, player);
                    j++;
                }
            }
            else
            {
                j = 0;
            }
        }
        // At frame 15 the strike counts the kill and starts the effect; at frame 30 this object is
        // destroyed while its parent remains.
        if (i > 0)
        {
            i++;
          
            if(i==15)
            {
               isairfire = true;
               DeadEnemyCountScritp.deadEnemy++;
            }
            if (i == 30)
            {
                i = 0;
                isairfire = false;
                Destroy(gameObject);
            }
        }
        // Runs on every frame from 15 to 29, hiding the skeleton root and the parent's mesh and
        // showing ArtilleryStrike each time.
        if(isairfire)
        {
            Transform r = transform.FindChild("Reference");
            if(r)
            {
                r.gameObject.SetActive(false);
            }
            else
            {
                transform.FindChild("Hips").gameObject.SetActive(false);
            }

            transform.parent.FindChild("meshbody").gameObject.SetActive(false);
            transform.FindChild("ArtilleryStrike").gameObject.SetActive(true);
        }



        ray = uicam.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Every live soldier not yet struck runs this check, so one click on "airfire"
                // spends one missile per soldier while missiles remain.
                if (hit.collider.name == "airfire" && i == 0)
                {
                    if (GAMEStates.missiles >= 1)
                    {
                        GAMEStates.missiles --;
                        i = 1;
                    }
					else if(DeadEnemyCountScritp.totalEnimies < 16)
					{
                        // Reached with no missiles on a level under 16 enemies; spawns a copy of u
                        // at its own position and destroys it after one second.
                        Destroy(Instantiate(u, u.transform.position, Quaternion.identity), 1.0f);
					}
                }
            }
        }
		
		// Movement and facing both stop while paused. Before the trigger, the soldier walks toward
		// lookat at 10 units per second.
		if(istransform && !GAMEStates.ispauseActive)
		{
            transform.LookAt(lookat);
            transform.position = Vector3.MoveTowards(transform.position, lookat.position, 10 * Time.deltaTime);

		}
		else if(!GAMEStates.ispauseActive)
		{
			transform.LookAt(player);
		}
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Enemycolider")
        {
            istransform = false;
            animator.runtimeAnimatorController=b;
            transform.LookAt(player);
            // A kinematic body keeps physics from moving the soldier once it has reached its
            // firing spot.
            rigidbody.isKinematic = true;


        }
    }
    /// <summary>
    /// Sets the walk target, which only matters before the Enemycolider trigger clears istransform.
    /// </summary>
    public void lookater(Transform t)
    {
        lookat = t;
    }
}
