using UnityEngine;

/// <summary>
/// Sends MessageWhat to the object named messageTo once at start and again on every trigger entry.
/// </summary>
public class OnCrash : MonoBehaviour {
	
	
	public string messageTo;
	public string MessageWhat;
	 
	
	// Use this for initialization
	void Start () {
		GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider collision){
			GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
}
