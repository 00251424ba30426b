/*
 * Main menu. A raycast from the main camera turns a mouse release over Play, More or Rate into
 * loading the level-select scene or opening an external link through Application.OpenURL. A press
 * grays the hit sprite and plays a click, and both Escape and Play initialise and load a display
 * ad.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;

	void Start () 
	{
		
	}
	
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
            AdController.loadAd();
        }

         ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (hit.collider.name == "Play")
                {
                    ButtonSelector(hit.collider.name, false);
                    // LoadLevel takes effect after this frame, so the ad calls below still run.
                    Application.LoadLevel("LevelsScene");
                    AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
                    AdController.loadAd();
                }
                if (hit.collider.name == "More")
                {
                    ButtonSelector(hit.collider.name, false);
		Application.OpenURL("market://search?q=pub:RedCode+Games");
                }
                if (hit.collider.name == "Rate")
                {
                    ButtonSelector(hit.collider.name, false);
			Application.OpenURL("market://details?id=com.valdeza.citysniperlastmission");
                }
                  }
            if (Input.GetMouseButtonDown(0))
            {
                ButtonSelector(hit.collider.name, true);
                audio.Play();
            }

        }

	
	}
    /// <summary>
    /// Uses the same name-based tint as the level screen: gray on press, white on release.
    /// </summary>
    void ButtonSelector(string go, bool a)
    {
        SpriteRenderer s = GameObject.Find(go).GetComponent<SpriteRenderer>();
        if (a)
        {
            s.color = Color.gray;
        }
        else
        {
            s.color = Color.white;
        }
    }

}
