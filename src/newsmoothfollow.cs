/*
 * Spawns the selected truck, keeps the camera on whichever truck is being driven, and draws a
 * clock that slides in at set times. Start spawns the truck, finds the trucks in the scene, sizes
 * the clock texture and picks the followed truck. FixedUpdate then moves the camera toward that
 * truck through Cam on every physics step. The static startTime is set by ResetTimer and is the
 * zero point for OnGUI's clock, which stays hidden until Starts(true) is called.
 */
using System.Collections;
using UnityEngine;
using System;

public class newsmoothfollow : MonoBehaviour 
{
	
	public GUI timeL;
	public static bool isnotReset = true;
	public static float timescore;
	public float distance = 21f;
	public float height = 18.0f;
	/// <summary>
	/// Rates multiplied by the frame time in Cam's Lerp and LerpAngle; larger values close the gap
	/// to the wanted height and angle faster.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float smooth1 = 6.0f;
	public static int totalLoadCount;
		
	/// <summary>
	/// The transform that Cam follows. Cam does nothing while it is null; Start and ApplyMovement
	/// assign it from whichever truck takes control.
	/// </summary>
	public Transform Player1;

	public Vector3 relCameraPos;
  	private float relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;
	public Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;
	private GameObject truck;
	public static string selectedtruck;
	private GameObject playerpos;
	public string[] loads;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	public Vector3 clockGuiPos = new Vector3(0.454f, 0.858f, 0f);
	private GameObject camview1obj;
	public GUITexture ClockGui;
	private GameObject truck1;
	private GameObject truck2;
	private int countclick;
	public float smooths = 3.0f;
	public float AdjustZ = -2.0f;
	public float AdjustY = 0.5f;
	public float AdjustX = 0;
	private GameObject camLookAt;
	private GUIStyle myStyle = new GUIStyle();
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
	private string text;
	public Font myGameFont;
	public GUIStyle myGUIStyle;
	private Font myFont;
	private bool start;
	private float timePos;
	/// <summary>
	/// times and dtimes work as one-shot flags, so each slide tween starts once per change of state
	/// rather than on every OnGUI pass.
	/// </summary>
	private float times;
	private float dtimes;
	
	void Awake()
	{
	}
	/// <summary>
	/// Reads the saved "Truck" value: 1 to 5 pick Truck1 to Truck5. Any other value falls back to
	/// Truck1, including the 0 that GetInt returns when the key is absent.
	/// </summary>
	private void  LoadTruck() {
		switch (PlayerPrefs.GetInt("Truck")) {
		case 1:
			Instantiate(Resources.Load("Truck1"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		case 2:
			Instantiate(Resources.Load("Truck2"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		case 3:
			Instantiate(Resources.Load("Truck3"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		case 4:
			Instantiate(Resources.Load("Truck4"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		case 5:
			Instantiate(Resources.Load("Truck5"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		default:
			Instantiate(Resources.Load("Truck1"),GameObject.Find ("TruckPosition").transform.position,GameObject.Find ("TruckPosition").transform.rotation);		
			break;
		}
	}	
	
	void  Start () 
	{
		timePos = Screen.height * 0.082f;
		countclick = 0;
		ClockGui.transform.position = clockGuiPos;
		// minscreen cancels out of the helper chain, so the inset becomes Screen.width * w / 720
		// by Screen.width * h / 720. For example, a 100 by 50 texture on a 1440-wide screen
		// becomes 200 by 100 and keeps its aspect.
		buttoncalculations(ClockGui.gameObject.guiTexture.pixelInset.width, ClockGui.gameObject.guiTexture.pixelInset.height, 720, 1280);
		ClockGui.pixelInset = new Rect (0, 0, Screen.width / ydashval,Screen.width / zval);
		multitouch.followCam = true;
		LoadTruck();
		if(GameObject.Find("TankA") != null)
		{
			truck2 = GameObject.Find("TankA");
			camLookAt = GameObject.Find ("TankA");
		}
		if(GameObject.Find("truck1") != null)
		{
			truck1 = GameObject.Find("truck1");
			camLookAt = GameObject.Find ("CamLookTruck");
		}
		camview1obj = GameObject.Find ("camview1");
		StartCoroutine (wait (2));
		
		ResetTimer();
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0, 0,Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
		playerpos = GameObject.Find("Playerpos");
		// The followed truck gets StopMovement(false) and becomes Player1; the other truck gets
		// StopMovement(true).
		if(multitouch.followCam)
		{
			if(truck2 != null)
			{
				truck2.SendMessage("StopMovement",false);
				Player1 = truck2.transform;
			}
			if(truck1 != null)
			{	
				truck1.SendMessage("StopMovement",true);
			}
		}
		if(!multitouch.followCam)
		{
			if(truck1 != null)
			{
				truck1.SendMessage("StopMovement",false);
				Player1 = truck1.transform;
			}
			if(truck2 != null)
			{	
				truck2.SendMessage("StopMovement",true);
			}
		}
		
		myFont = Resources.Load("ALLSTAR4_2") as Font;
	}
	/// <summary>
	/// Keeps the look-at turn slow for sec seconds, then restores the normal rate. If a help popup
	/// exists, it is faded in and its fade-out is scheduled five seconds later.
	/// </summary>
	IEnumerator wait(float sec)
	{
		smooth1 = 2.0f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6.0f;
		if(JControlledCar.HelpPop){
			iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}
	}
	
	IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds(5);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
	}
	
	/// <summary>
	/// Repeats Start's handover using the current multitouch.followCam. If the chosen truck is
	/// missing, Player1 keeps its previous value.
	/// </summary>
	public void ApplyMovement()
	{
		Debug.Log("Appled");
		if(multitouch.followCam)
		{
			if(truck2 != null)
			{
				Debug.Log("May be");
				truck2.SendMessage("StopMovement",false);
				Player1 = truck2.transform;
			}
			if(truck1 != null)
			{
				Debug.Log("May be");
				truck1.SendMessage("StopMovement",true);
			}
		}
		if(!multitouch.followCam)
		{
			if(truck1 != null)
			{
				Debug.Log("May be");
				truck1.SendMessage("StopMovement",false);
				Player1 = truck1.transform;
			}
			if(truck2 != null)
			{	
				Debug.Log("May be");
				truck2.SendMessage("StopMovement",true);
			}
		}
	}
	void  FixedUpdate() {
		Cam();
	}
	
	private void LookAtObject(GameObject gObject)
	{
		
		if(gObject.gameObject != null)
		{
			transform.rotation = gObject.transform.rotation;
			transform.position = Vector3.Lerp (transform.position, new Vector3 (gObject.transform.position.x + AdjustZ, gObject.transform.position.y , gObject.transform.position.z), Time.deltaTime*smooths);
		}
	}
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval =(buttonwidth * minscreen) / pageres;
	}
	
	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	
	private void zfun()
	{
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Each helper reads the fields set by the one before it. The net result is ydashval = pageres
	/// / buttonwidth and zval = pageres / buttonheight.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth,pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	void SmoothLookAt()
	{
		if(Player1 != null)
		{
			// Aims ten units past the truck along world +z, shifted by AdjustX, and turns toward
			// that point at smooth1 per second instead of snapping.
			Vector3 lookAtPoint = new Vector3(Player1.position.x + AdjustX,Player1.position.y, Player1.position.z+10); 
			Vector3 lookAtDif = lookAtPoint - transform.position;
			Quaternion lookAtRot = Quaternion.LookRotation(lookAtDif,Vector3.up);
			transform.rotation = Quaternion.Lerp(transform.rotation,lookAtRot,smooth1*Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Only the first call resets the timer, so later show or hide toggles keep counting from that
	/// first start.
	/// </summary>
	public void Starts(bool con){
		start=con;
		if(countclick==0){
			ResetTimer();
			countclick=1;
		}
		
	}
	void OnGUI () 
	{
		if(start)
		{
			myGUIStyle.font = myGameFont;
			myGUIStyle.normal.textColor = Color.white;
			myStyle.font = myFont;
			myStyle.normal.textColor = Color.white;
			myStyle.fontSize = Screen.width / 40;
		
			// countDownSeconds is never assigned, so restSeconds is the negative elapsed time and
			// Math.Abs turns it back into elapsed time. At 75.2 s, CeilToInt gives -75, -75 % 60 =
			// -15 and -75 / 60 = -1, so the clock shows 01:15.
			float timerSeconds = Time.time - startTime;
			timescore=timerSeconds;
			restSeconds = countDownSeconds - timerSeconds;
			if(restSeconds == 60){
				print("One Minute Left");
			}
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			displaySeconds = Math.Abs(roundedRestSeconds % 60);
			displayMinutes = Math.Abs(roundedRestSeconds / 60);
			text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
			// The clock slides in during the first 2 seconds and during the 30-35, 60-65 and 90-95
			// second windows, and slides out at all other times; after 95 seconds it stays out.
			if(timescore < 2 || (timescore > 30 && timescore < 35) || (timescore > 60 && timescore < 65) || (timescore > 90 && timescore < 95))
			{
				// Text is drawn only while the texture is exactly at its rest height, so it never
				// floats over the texture while it slides.
				if(ClockGui.transform.position.y == clockGuiPos.y)
				{
					GUI.Label(new Rect(Screen.width/1.92f,timePos, Screen.width/3, Screen.height/3),text,myStyle); // Show the current time		
					GUI.Label(new Rect(Screen.width/1.92f,timePos, Screen.width/3, Screen.height/3),text,myStyle); // Show the current time		
				}
				ClockMoveDown();
			}
			else
			{
				ClockMoveUp();			
			}
		}		
	}
	
	
	/// <summary>
	/// Both flags start at 0, so the first call of either move function runs. Each call disarms
	/// itself and re-arms the opposite move.
	/// </summary>
	void ClockMoveUp(){
		if(times == 0)
		{
			Debug.Log(times);
			iTween.MoveTo (ClockGui.gameObject, iTween.Hash ("y", 1.2, "time", 1.2, "delay", 0.12, "easetype","easeInQuad"));
			times = 1;
			dtimes = 0;
		}
	}
	
	void ClockMoveDown()
	{
		if(dtimes == 0)
		{
			Debug.Log(times);
			iTween.MoveTo (ClockGui.gameObject, iTween.Hash ("y", clockGuiPos.y, "time", 1.2, "delay", 0.2, "easetype","easeInQuad"));
			dtimes = 1;
			times = 0;
		}
	}
	
	public static void  ResetTimer () {
		startTime = Time.time;
	}
	
	/// <summary>
	/// Eases height and yaw, then places the camera distance units from the truck along the eased
	/// yaw. At truck yaw 0, the yaw is -175 and the direction is about (-0.087, 0, -0.996).
	/// Subtracting 21 times that direction puts the camera about (1.83, 0, 20.92) from the truck,
	/// ahead of it on its forward axis. The camera is then nudged 0.09 on x, lowered 0.4 and moved
	/// 1 on z before it looks back at the truck.
	/// </summary>
	void Cam()
	{
		
		if (!Player1)
			return;
		
		
		float wantedRotationAngle = Player1.eulerAngles.y-175f;
		float wantedHeight = Player1.position.y + height;
		
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight , heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x-0.09f, currentHeight - 0.4f, transform.position.z+1);
		transform.LookAt (Player1);
		
	}
}
