using UnityEngine;

/// <summary>
/// Stores the scores under the keys that LevelComplete and GameManager read back.
/// </summary>
public class LevelManager : MonoBehaviour {
	
	// The award of the level just completed.
	public static void SetPermantScore(int score){
		PlayerPrefs.SetInt("Score",score);
	}
	
	// The running total of all awards.
	public static void SetTotalScore(int total){
		PlayerPrefs.SetInt("HighScore",total);
	}
}
