/*
 * Each frame, turns this object toward the object tagged "Distination", rotating only about the
 * vertical axis.
 */
using UnityEngine;

public class ArrowManager : MonoBehaviour {
	public Transform target;
	private float speed = 3f;
	private float rotationSpeed = 5f;
	// Use this for initialization
	void Start () {
		target=GameObject.FindWithTag("Distination").transform;
	}
	
	// Update is called once per frame
	void Update () {
		Rotates(target.position);
	}
	
	void Rotates(Vector3 pos){
		Vector3 targetPos = pos;
		Vector3 thisPos = transform.position;
		Vector3 dir = targetPos - thisPos;
		// Zeroing y keeps the look direction flat, so the arrow yaws without pitching toward
		// targets above or below it.
		dir.y = 0;
		if(dir.magnitude < 0.5)
		{
			speed = 0;
		
		}
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), rotationSpeed * Time.deltaTime);
		
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}
}
