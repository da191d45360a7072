/*
 * On the first trigger entry, plays "gateAnim" on gate01. After 6.2 s it starts "JeepAnim" on
 * jeep1, and 22.2 s later on jeep2; a jeep not found is skipped.
 */
using UnityEngine;
using System.Collections;

public class DoorOpen : MonoBehaviour {
	private bool open;
	public bool sixth;
	// Use this for initialization
	void Start () {
		open=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(){
		// The open flag stops later trigger entries from restarting the sequence.
		if(!open){
			GameObject.Find("gate01").animation.CrossFade("gateAnim");
			Debug.Log("");
			StartCoroutine("AnimateJeep");
			open=true;
		}
	}
	
		IEnumerator AnimateJeep() {
    	yield return new WaitForSeconds(6.2f);
		Debug.Log("Animated");
		if(GameObject.Find("jeep1") != null){
			GameObject.Find("jeep1").animation.CrossFade("JeepAnim");
   		}
		
		yield return new WaitForSeconds(22.2f);
		if(GameObject.Find("jeep2") != null){
			GameObject.Find("jeep2").animation.CrossFade("JeepAnim");
   		}
	}
}
