using UnityEngine;
using System.Collections;

public class OnCollider : MonoBehaviour {

// Use this for initialization
void Start () {
}

// Update is called once per frame
void Update () {
}


void OnCollisionEnter(Collision col){
	Debug.Log ("Collided");
	// Any contact with ground or road fails the level; the GameManager must carry the tag or
	// FindWithTag returns null.
	if(col.gameObject.tag == "Ground"|| col.gameObject.tag =="Road"){
		GameObject.FindWithTag("GameManager").SendMessage("LevelFails");
	}
}

IEnumerator Reload(){

	yield return new WaitForSeconds(1.8f);
	Application.LoadLevel(Application.loadedLevel);
}
}
