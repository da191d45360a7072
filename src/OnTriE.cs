using UnityEngine;

public class OnTriE : MonoBehaviour {

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
	
}

void OnTriggerEnter(Collider col){
	// Only colliders tagged "col" are logged; other triggers are ignored.
	if (col.gameObject.tag == "col") {
		Debug.Log ("true");
	}
}
}
