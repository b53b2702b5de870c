/*
 * Holds the current level's score as an integer starting at zero.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	public int Score;
}
