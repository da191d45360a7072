/*
 * Acts as a trigger volume whose behaviour is chosen by the per-instance Destination string. For
 * "Truck" and "Ob", a matching collider's parent object is replaced by a prefab loaded from
 * Resources at the same position, the truck-back animation plays, camera following is switched
 * off, and that animation object is hidden 1.5 seconds later. "Truck" also messages truck1. For
 * "DS", a DTruck entering stores a per-level flag in PlayerPrefs and reports LevelComplete to the
 * GameManager.
 */
using UnityEngine;
using System.Collections;

public class OnTriger : MonoBehaviour {

/// <summary>
/// Any value other than "Truck", "Ob" or "DS" makes the trigger only log.
/// </summary>
public string Destination;
public int ach;
// Use this for initialization
void Start () {
}

// Update is called once per frame
void Update () {
	
}

void OnTriggerEnter(Collider col){
	

		Debug.Log ("What Happen Dudue");
		if (Destination == "Truck") {

			// Level 6 matches the P2 tag, loads a different prefab and also removes TankA.
			if(PlayerPrefs.GetInt("Level") != 6){
				if (col.gameObject.tag == "Tank") {
					Debug.Log ("Tank1");
					// Destroy takes effect at the end of the frame, so the parent's position is
					// still readable below.
					Destroy (col.transform.parent.gameObject);
					GameObject.Find ("truck1").SendMessage ("StopMovement", false);
					GameObject.Find ("truck1").SendMessage ("StartSound");
					GameObject.Find ("truck1").SendMessage ("tankSound", false);
					Instantiate (Resources.Load ("Tank"),col.transform.parent.transform.position, col.transform.rotation);
					GameObject.Find ("truckBackAnim").animation.CrossFade ("upTB");
					multitouch.followCam = false;
					GameObject.FindWithTag ("MainCamera").SendMessage ("ApplyMovement");
					StartCoroutine(DisableTruckBack());
				}
			}else{
				if(col.gameObject.tag == "P2"){
					Debug.Log ("Tank1");
					Destroy (col.transform.parent.gameObject);
					GameObject.Find ("truck1").SendMessage ("StopMovement", false);
					GameObject.Find ("truck1").SendMessage ("StartSound");
					GameObject.Find ("truck1").SendMessage ("tankSound", false);
					Instantiate (Resources.Load ("ankB"), col.transform.parent.transform.position, transform.rotation);
					GameObject.Find ("truckBackAnim").animation.CrossFade ("upTB");
					multitouch.followCam = false;
					GameObject.FindWithTag ("MainCamera").SendMessage ("ApplyMovement");
					StartCoroutine(DisableTruckBack());
					Destroy (GameObject.Find ("TankA"));
				}
			}
		}
		if (Destination == "Ob") {
			if (col.gameObject.tag == "Tank") {
				Destroy (col.transform.parent.gameObject);
				Instantiate (Resources.Load ("Tank"),col.transform.parent.transform.position, col.transform.rotation);
				GameObject.Find ("truckBackAnim").animation.CrossFade ("upTB");
				multitouch.followCam = false;
				GameObject.FindWithTag ("MainCamera").SendMessage ("ApplyMovement");
				StartCoroutine(DisableTruckBack());
			}
		}
		if (Destination == "DS") {
			if (col.gameObject.tag == "DTruck") {
				Debug.Log("Tested");
				// For example, at level 3 this sets "ach3" to 1.
				PlayerPrefs.SetInt("ach"+PlayerPrefs.GetInt("Level") , 1);
				Debug.Log("ach"+PlayerPrefs.GetInt("Level") +"Unlock");
				GameObject.FindWithTag ("GameManager").SendMessage ("LevelComplete");
			}
		}
}
/// <summary>
/// Waits 1.5 seconds after the crossfade starts before deactivating.
/// </summary>
IEnumerator DisableTruckBack(){
	yield return new WaitForSeconds (1.5f);
	if (GameObject.Find ("truckBackAnim") != null) {
		GameObject.Find("truckBackAnim").SetActive(false);
	}
}
}
