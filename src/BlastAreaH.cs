/*
 * Every 8 seconds, spawns the "Explosion_05" resource at one of five marker objects picked at
 * random and plays a blast sound at the main camera's position.
 */
using UnityEngine;
using System.Collections;

public class BlastAreaH : MonoBehaviour {
	
	public GameObject b1,b2,b3,b4,b5;
	public AudioClip blastClip;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("Blast");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void BlastPos(){
		// Integer Random.Range excludes its upper bound, so this yields 1 to 5, one case per
		// marker.
		switch(Random.Range(1,6)){
			case 1:Instantiate(Resources.Load("Explosion_05"),b1.transform.position,b1.transform.rotation);
			break;
			case 2:Instantiate(Resources.Load("Explosion_05"),b2.transform.position,b2.transform.rotation);
			break;
			case 3:Instantiate(Resources.Load("Explosion_05"),b3.transform.position,b3.transform.rotation);
			break;
			case 4:Instantiate(Resources.Load("Explosion_05"),b4.transform.position,b4.transform.rotation);
			break;
			case 5:Instantiate(Resources.Load("Explosion_05"),b5.transform.position,b5.transform.rotation);
			break;
		}
		
		 AudioSource.PlayClipAtPoint(blastClip,GameObject.FindWithTag("MainCamera").transform.position);
	}
	
	/// <summary>
	/// Blast and Blast2 each start the other after firing, so the 8-second cycle repeats for as
	/// long as the object runs coroutines.
	/// </summary>
	IEnumerator Blast() {
    	yield return new WaitForSeconds(8);
			BlastPos();
			StartCoroutine("Blast2");
	}
	
	IEnumerator Blast2() {
    	yield return new WaitForSeconds(8);
			BlastPos();
			StartCoroutine("Blast");
	}
}
