using UnityEngine;

public class DeadEnemyCountScritp : MonoBehaviour
{
	public static int deadEnemy=0;
	/// <summary>
	/// Set by LevelsScript for the chosen level; 6 is the first level's count.
	/// </summary>
	public static int totalEnimies=6;

	void Update () 
	{
		// iscomplete is called every frame once every enemy is dead.
		if(deadEnemy>=totalEnimies)
		{
			gameObject.GetComponent<GAMEStates>().iscomplete();
		}
	}
}
