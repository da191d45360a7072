using UnityEngine;

/// <summary>
/// Has no behaviour yet; its empty Start and Update still run each frame.
/// </summary>
public class TankSoundM : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
