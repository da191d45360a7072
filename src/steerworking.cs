using UnityEngine;

public class steerworking : MonoBehaviour {
	
	 public float wheelSize=128;
	 
	 public Vector2 deltaPivot = Vector2.zero;
	 
	 public Texture2D wheelTexture;
	 
	 public static float wheelAngle;
	 
	 private float wheelFreeSpeed=220; // Speed in degres per second, steering wheel goes back to 0 at this speed
	 private float maximumAngle=400; // Maximum angle that the steering wheel can be oriented, in degrees
	 
	 private bool wheelBeingHeld=false;
	 
	 private Rect wheelPosition;
	 private Vector2 wheelCenter;
	 private int touchId=-1;
	 
	 private float wheelTempAngle;
	 private Vector2 touchPosition;
	 
	 private bool start;
	
	void  Start () {
		wheelBeingHeld=false;
		wheelPosition = new Rect(Screen.width/26,Screen.height/2,Screen.width/3.5f,Screen.width/3.5f);
		// GUI rects measure y from the top and touches from the bottom, so the centre is flipped
		// into touch space.
		wheelCenter =new Vector2(wheelPosition.x+wheelPosition.width*0.5f,Screen.height-wheelPosition.y-wheelPosition.height*0.5f);
		wheelAngle=0;
	}
	
	public float GetAngle(){
		return wheelAngle;
	}
	
	void  Update () {
		
		Input.multiTouchEnabled = true;
		if(wheelBeingHeld){
			foreach (Touch touch in Input.touches){
				if(touch.fingerId==touchId){
					touchPosition=touch.position;
					if(touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled){
						wheelBeingHeld=false;
					}
				}
			}
			
			
			// Vector2.Angle has no sign and stays within 0 to 180, so the side of the centre picks
			// the direction and only the change since last frame is applied.
			float angleBetween=Vector2.Angle(Vector2.up,touchPosition-wheelCenter);
			// Near the centre, small finger moves swing the angle a lot, so those touches are
			// ignored.
			if(Vector2.Distance(touchPosition,wheelCenter)>20.0f){ // Don't change the angle if the finger is too near to the center
				if(touchPosition.x>wheelCenter.x){ // Clockwise
					wheelAngle-=angleBetween-wheelTempAngle;
				}else{ // Counter-clockwise
					wheelAngle+=angleBetween-wheelTempAngle;
				}
			}
			
			// Clamped to plus or minus 400 degrees, more than one full turn in either direction.
			if(wheelAngle>maximumAngle){
				wheelAngle=maximumAngle;
			}else if (wheelAngle<-maximumAngle){
				wheelAngle=-maximumAngle;
			}
			
			wheelTempAngle=angleBetween;
		}else{
			foreach (Touch touch in Input.touches){ // Iterate all the touches, to see if one is touching the wheel
					if(touch.phase==TouchPhase.Began){
						
						// Touch y is flipped to match the top-left origin of the GUI rect.
						if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y))){
							wheelBeingHeld=true;
							wheelTempAngle=Vector2.Angle(Vector2.up,touch.position-wheelCenter);
							touchId=touch.fingerId;
						}
					}
			}
			
			// Wheel returns to 0º
			if(!Mathf.Approximately(0,wheelAngle)){
				float deltaAngle=wheelFreeSpeed*Time.deltaTime;
				// Snaps to 0 when the next step would overshoot, e.g. 3 degrees left with a 220 *
				// 0.02 = 4.4 degree step.
				if(Mathf.Abs(deltaAngle)>Mathf.Abs(wheelAngle)){
					wheelAngle=0;
				}else if (wheelAngle>0){
					wheelAngle-=deltaAngle;
				}else{
					wheelAngle+=deltaAngle;
				}
			}
		}
	}
	
	void OnGUI () {
		if(start)
		{
			Matrix4x4 backupMatrix = GUI.matrix;
			// A positive angle rotates the texture counter-clockwise on screen, matching the
			// counter-clockwise branch above.
			GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center+deltaPivot);
			GUI.DrawTexture(wheelPosition,wheelTexture);
			GUI.matrix=backupMatrix;
		}	
	}
	
	public void Startst(bool con){
		
		start=con;
		
	}
}
