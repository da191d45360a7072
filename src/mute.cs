using UnityEngine;

public class mute : MonoBehaviour {
	
	// True while the player has muted the game.
	public static bool mute1;
}
