using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	bool isfire;

	void Update () 
	{
		if(GAMEStates.ispauseActive || !Camera.main)
		{
			return;
		}
		// A press arms the shot and its release fires it, as the menus act on release.
		if(Input.GetMouseButtonDown(0))
		{
			isfire=true;
		}
		if(Input.GetMouseButtonUp(0) && isfire)
		{
			isfire=false;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				string n = hit.collider.name;
				if(n=="head" || n=="body" || n=="legs")
				{
					GameObject h = hit.collider.transform.parent.FindChild("health").gameObject;
					h.SetActive(true);
					h.GetComponent<EnemyHealthScript>().resetvalues(n=="head", n=="body", n=="legs");
				}
			}
		}
	}
	/// <summary>
	/// Drops an armed shot, so a press made before a panel opened or a move began fires nothing.
	/// </summary>
	public void Ongamecomplete()
	{
		isfire=false;
	}
}
