using UnityEngine;

public class TankProtecture : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Fires for any collider entering this trigger, but only the "Ground" tag ends the level.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag=="Ground") {
			Debug.Log("Collide");
			GameObject.FindWithTag("GameManager").SendMessage("LevelFails");	
		}
	}
}
