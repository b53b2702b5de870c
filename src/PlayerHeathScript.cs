/*
 * Holds the player's health, starting at 100 and lowered by hit commands.
 */
using UnityEngine;

public class PlayerHeathScript : MonoBehaviour {
	
	public float health = 100f;
}
