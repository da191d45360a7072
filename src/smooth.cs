/*
 * Moves a camera toward an offset from the player transform and turns it to look at the player, or
 * snaps it to the driver's pose, depending on camviewvalue. It also draws an elapsed-time label.
 */
using System.Collections;
using UnityEngine;
using System;
public class smooth : MonoBehaviour 
{
	
	public Transform player;
	public Vector3 relCameraPos;
	public float smooth1 = 6.0f;
	private float relCameraPosMag;
	private Vector3 newPos;
	public static bool isnotReset = true;
	private int camviewvalue;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;
	Transform Player1;
	
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
	private string text;
	public Font myFont;
	void  Start () 
	{
		camviewvalue = 1;
		StartCoroutine(wait(5));
		ResetTimer();
	}
	
	IEnumerator wait(float sec)
	{
		smooth1 = 1.2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6.0f;
	}
	
	
	void  FixedUpdate() {
		// Looks up the active truck by name on every physics step, and uses that truck only to
		// read the driver pose.
		if(multitouch.followCam==true)
		{
			Player1 = GameObject.Find("truck2").transform;
		}
		if(multitouch.followCam==false)
		{
			Player1 = GameObject.Find("truck1").transform;
		}
		driverposition = Player1.GetComponent<JControlledCar>().drivepos;
		driverot = JControlledCar.driverrotation;

		// Views 1 and 2 ease relCameraPos toward a preset offset at 0.5 per second; any other
		// value places the camera at the driver's seat.
		if(camviewvalue == 1)
		{
			camview1 = new Vector3(5,16,45);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else if(camviewvalue == 2)
		{
			camview1 = new Vector3(5,32,45);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);

			SmoothLookAt();
		}
		else
		{
			camview1 = driverposition;
			transform.position = driverposition;
			transform.rotation = driverot ;
		}
		
		// ViewingPosCheck accepts any point, so the loop stops at the first one. newPos becomes
		// player.position + relCameraPos, which the next step moves toward.
		Vector3 southOfP = this.player.position + this.relCameraPos; 
		Vector3 directlyBelowP = this.player.position + Vector3.up * this.relCameraPosMag;
		Vector3[] checkPts = {southOfP, Vector3.Lerp(southOfP, directlyBelowP, 0.25f), Vector3.Lerp(southOfP, directlyBelowP, 0.5f), Vector3.Lerp(southOfP, directlyBelowP, 0.75f), directlyBelowP};
		
		for( int i=0; i < checkPts.Length; i++) {
			if( this.ViewingPosCheck(checkPts[i]) ) {
				break;
			}
		}
	}
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	
	void SmoothLookAt()
	{
		Vector3 lookAtPoint = player.position;
		Vector3 lookAtDif = lookAtPoint - transform.position;
		Quaternion lookAtRot = Quaternion.LookRotation(lookAtDif,Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation,lookAtRot, smooth1 * Time.deltaTime);
	}
	
	void OnGUI () 
	{
		GUIStyle myStyle = new GUIStyle();
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;
		// countDownSeconds stays 0, so Math.Abs of the negative remainder shows elapsed time; for
		// example, 61 s displays as 01:01.
		float timerSeconds = Time.time - startTime;
		restSeconds = countDownSeconds - timerSeconds;
		
		if(restSeconds == 60){
			print("One Minute Left");
		}
		
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		displayMinutes = Math.Abs(roundedRestSeconds / 60);
		text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
		// Make a label
		GUI.Label(new Rect(Screen.width/2 -100 , Screen.height / 20, 100, 50),text); // Show the current time		
	}
	
	public static void  ResetTimer () {
		startTime = Time.time;
	}
	
	
	
}
