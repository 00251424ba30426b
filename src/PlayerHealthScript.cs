/*
 * Shows the static playerhealth halved and floored at zero, so 200 shows 100 and -6 shows 0. It
 * turns the text red below 20 and calls GAMEStates.isfailed on every frame while health stays at
 * or below zero.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour
{
    int checkplayerhealth;

    public static int playerhealth=200;
    public GameObject player;
    public TextMesh health;
	void Start () {
		
	}
	
	
	void Update () {
        checkplayerhealth = playerhealth / 2;
        if (checkplayerhealth < 0)
        {
            checkplayerhealth = 0;
        }
        health.text=checkplayerhealth.ToString();
        if (playerhealth < 20)
        {
            health.color = Color.red;
        }
        if (playerhealth <= 0)
        {
            gameObject.GetComponent<GAMEStates>().isfailed();
        }
	
	}
}
