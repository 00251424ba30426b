using UnityEngine;

public class SimpleAnimController : MonoBehaviour
{
	public PlayerMovement2 movement;
	bool iswalk;

	void Update () 
	{
		// The move ends once, when the soldier stands on the point it walks to.
		if(iswalk && transform.position==movement.positon.transform.position)
		{
			iswalk=false;
			movement.ChangeState(true);
		}
	}
	public void RestValue()
	{
		iswalk=true;
	}
}
