/*
 * Tracks one enemy's hit points from the hit flags set by resetvalues. It swaps a health-bar
 * sprite as power falls from 6. At zero or below it switches the parent's mesh to its ragdoll,
 * removes its SoldierScript, counts the kill in DeadEnemyCountScritp.deadEnemy and destroys the
 * parent about 98 frames later. Flags are read once in the next Update in head, body, legs order,
 * so several hits in one frame stack.
 */
using UnityEngine;

public class EnemyHealthScript : MonoBehaviour {
    /// <summary>
    /// Frame counter. While alive, reaching 40 resets it and deactivates this object; after death
    /// it is zeroed on every frame.
    /// </summary>
    int i;
    int power=6;
	/// <summary>
	/// Death stage: 1 means alive, 2 to 99 counts frames after death, and reaching 100 destroys the
	/// parent.
	/// </summary>
	private int j;
	public Sprite[] enemypower;
	private bool shoothead;
	private bool shootbody;
	private bool shootlegs;
	private SpriteRenderer health;
     public AudioClip dead;
	public AudioClip headdead;
  
	void Start () {
		j=1;
		health = transform.FindChild("bar-2").GetComponent<SpriteRenderer>();
        
	}
	
	
	void Update () 
	{
     
        if(gameObject.activeSelf)
        {
            i++;
            if(i==40)
            {
                i = 0;
                gameObject.SetActive(false);
            }
        }
	       if(shoothead)
		   {
			   shoothead=false;
			   audio.Stop();
				 audio.clip=headdead;
				 audio.Play();
				power=0;
		   }
			if(shootbody)
			{
				shootbody=false;
				// A body hit costs 2, and the current clip is replayed only if more than 2
				// remains: 6 to 4 replays, while 4 to 2 stays silent.
				power-=2;
				audio.Stop();
				if(power>2)
				{
					audio.Play();
				}
			}

			if(shootlegs)
			{
				shootlegs=false;
				power--;
				audio.Stop();
				if(power>1)
				{
					audio.Play();
				}
			}

		   // Power 6 to 1 maps to sprite index 6 minus power, so 4 shows enemypower[2]. Zero and
		   // any negative value take the death paths.
		   switch(power)
		   {
		   case  6:
			health.sprite=enemypower[0];
			break;
		case 5:
			health.sprite=enemypower[1];
			break;
		case 4:
			health.sprite=enemypower[2];
			break;
		case 3:
			health.sprite=enemypower[3];
			break;
		case 2:
			health.sprite=enemypower[4];
			break;
		case 1:
			health.sprite=enemypower[5];
			break;
			
				
		case 0:
				// Because j must be 1, the death steps run once; a headshot reaches this case with
				// its own clip already playing.
				if(j==1)
				{
					   health.gameObject.SetActive(false);
					if(transform.FindChild("Reference"))
					{
						transform.FindChild("Reference").gameObject.SetActive(false);
					}
					else if(transform.FindChild("Hips"))
					{
					   transform.FindChild("Hips").gameObject.SetActive(false);
					}
						transform.parent.FindChild("meshbody").gameObject.SetActive(false);
						transform.parent.FindChild("ragdoll").gameObject.SetActive(true);
						Destroy(transform.parent.GetComponent<SoldierScript>());
				DeadEnemyCountScritp.deadEnemy++;
					j=2;
                    i = 0;
				}
				break;
		
		// This case is reached below zero, e.g. a body hit at power 1 gives -1. Unlike case 0, it
		// plays the dead clip unless the headshot clip is set.
		default:
				if(j==1)
				{
					if(transform.FindChild("Reference"))
					{
						transform.FindChild("Reference").gameObject.SetActive(false);
					}
					else
					{
					transform.FindChild("Hips").gameObject.SetActive(false);
					}
					transform.parent.FindChild("meshbody").gameObject.SetActive(false);
					transform.parent.FindChild("ragdoll").gameObject.SetActive(true);
					health.gameObject.SetActive(false);
					Destroy(transform.parent.GetComponent<SoldierScript>());
					DeadEnemyCountScritp.deadEnemy++;
					if(audio.clip!=headdead)
					{
						audio.Stop();
					       audio.clip=dead;
					       audio.Play();
					}  
					j=2;
                    i = 0;
				}
				break;
		   }
				
				// After death j climbs once per frame from 2, so the parent is destroyed on the
				// frame j reaches 100.
				if(j>1)
				{
				j++;
                    i = 0;
					if(j==100)
					{
						j=0;
						Destroy(transform.parent.gameObject);
					}
				}
	}
	/// <summary>
	/// Each flag is consumed on the next Update.
	/// </summary>
	public void resetvalues( bool head , bool body ,bool legs)
	{
		// Assignment replaces any flags not yet consumed, so a second call in the same frame
		// overrides the first.
		shoothead = head;
		shootbody = body;
		shootlegs = legs;
	}
}
