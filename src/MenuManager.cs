using UnityEngine;

/// <summary>
/// The menu's manager; the scripts here share its flag that the one music source is playing.
/// </summary>
public class MenuManager : MonoBehaviour {
	public static bool bgPlaying;
}
