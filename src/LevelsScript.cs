/*
 * Level-select screen. At start it lights and enables the colliders of levels 0 up to the saved
 * opl index, then on each frame raycasts the pointer from the main camera. A press tints the hit
 * sprite gray and plays the click sound. A release over a level sets the enemy count and loads the
 * game scene, while a release over back returns to the menu. Escape loads an ad and also returns
 * to the menu.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour
{
    public GameObject[] levels;
    Ray ray;
    RaycastHit hit;
   
    void Start()
    {
        int o = PlayerPrefs.GetInt("opl");

        // The bound is inclusive: opl 0 unlocks only levels[0] and opl 3 unlocks the first four,
        // so levels must hold at least opl + 1 entries.
        for (int i = 0; i <= o; i++)
        {
            levels[i].GetComponent<SpriteRenderer>().color = Color.white;
            levels[i].GetComponent<BoxCollider>().enabled = true;
        }
    }
    void Update()
    {
       
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
            AdController.loadAd();
            Application.LoadLevel("ManuScene");
        }

        // The raycast runs every frame, but press and release are acted on only when the pointer
        // is over a collider.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if(Input.GetMouseButtonUp(0))
            {
                if (hit.collider.tag == "levels")
                {
                    ButtonSelector(hit.collider.name,false);
                    // The collider name sets the enemy count for the level: 6 plus 2 per step,
                    // e.g. "3" gives 12. Names outside "0" to "10" leave the previous count.
                    if (hit.collider.name == "0")
                    {
                        DeadEnemyCountScritp.totalEnimies = 6;
                    }
                    if (hit.collider.name == "1")
                    {
                        DeadEnemyCountScritp.totalEnimies = 8;
                    }
                    if (hit.collider.name == "2")
                    {
                        DeadEnemyCountScritp.totalEnimies = 10;
                    }
                    if (hit.collider.name == "3")
                    {
                        DeadEnemyCountScritp.totalEnimies = 12;
                    }
                    if (hit.collider.name == "4")
                    {
                        DeadEnemyCountScritp.totalEnimies = 14;
                    }
                    if (hit.collider.name == "5")
                    {
                        DeadEnemyCountScritp.totalEnimies = 16;
                    }
                    if (hit.collider.name == "6")
                    {
                        DeadEnemyCountScritp.totalEnimies = 18;
                    }
                    if (hit.collider.name == "7")
                    {
                        DeadEnemyCountScritp.totalEnimies = 20;
                    }
                    if (hit.collider.name == "8")
                    {
                        DeadEnemyCountScritp.totalEnimies = 22;
                    }
                    if (hit.collider.name == "9")
                    {
                        DeadEnemyCountScritp.totalEnimies = 24;
                    }
                    if (hit.collider.name == "10")
                    {
                        DeadEnemyCountScritp.totalEnimies = 26;
                    }
                    
                    
                    transform.FindChild("bg").gameObject.SetActive(false);
                    transform.FindChild("loading").gameObject.SetActive(true);
                    Application.LoadLevel("Demo 1");
                    
                }
                // Matched by name only, so this check does not depend on the levels tag.
                if (hit.collider.name == "back")
                {
                    ButtonSelector(hit.collider.name, false);
                    AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
                    AdController.loadAd();
                    Application.LoadLevel("ManuScene");
                    
                }
            }
            // Any collider under the press is grayed, so each clickable object needs a
            // SpriteRenderer and a name that GameObject.Find resolves to it.
            if (Input.GetMouseButtonDown(0))
            {
                audio.Play();
                ButtonSelector(hit.collider.name, true);
            }
        }
	
    }
    /// <summary>
    /// Finds the object by name across the scene rather than through the hit collider, tinting it
    /// gray on press and white on release. A release over a different object leaves the pressed one
    /// gray.
    /// </summary>
    void ButtonSelector(string go , bool a)
    {
        SpriteRenderer s = GameObject.Find(go).GetComponent<SpriteRenderer>();
        if(a)
        {
            s.color = Color.gray;
        }
        else
        {
            s.color = Color.white;
        }

    }
    
}
