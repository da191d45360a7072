using UnityEngine;
using System.Collections;

public class ONtriTank2 : MonoBehaviour {

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
	
}

void OnTriggerEnter(Collider col){

	Debug.Log ("Yes");
}

/// <summary>
/// Waits 1.5 s so the ramp animation can finish before the object is hidden; the null check skips
/// it once it is gone.
/// </summary>
IEnumerator DisableTruckBack(){
	yield return new WaitForSeconds (1.5f);
	if (GameObject.Find ("truckBackAnim") != null) {
		GameObject.Find("truckBackAnim").SetActive(false);
	}
}
}
