using UnityEngine;

public class EnemyGunScript : MonoBehaviour
{
	/// <summary>
	/// Only a standing player (GAMEStates.issita) is hurt: 10 off playerhealth, 5 on the display.
	/// </summary>
	public void Shoot(Transform soldier, Transform player)
	{
		audio.Play();
		if(GAMEStates.issita)
		{
			PlayerHealthScript.playerhealth-=10;
		}
	}
}
