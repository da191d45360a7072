using UnityEngine;

public class multitouch : MonoBehaviour {
	
	// True while the tank is driven and followed, false once it is loaded and the truck is.
	public static bool followCam;
	public static bool tank;
	
	private bool start;
	
	public void StartsM(bool con){
		
		start=con;
		
	}
}
