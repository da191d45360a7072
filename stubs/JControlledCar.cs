// Stand-in for JControlledCar, the vehicle physics kit's car controller on the trucks and the tank: there is no
// physics here, the host moves vehicles; StopMovement holds the vehicle still or releases it, and logs that.
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public static bool started;
	public static bool gamepause;
	public static Quaternion driverrotation = Quaternion.identity;
	/// <summary>The level's help popup; null where a level has none.</summary>
	public static GUITexture HelpPop;
	public Vector3 drivepos;
	public bool held;

	public void StopMovement(bool stop)
	{
		held = stop;
		Debug.Log(name + (stop ? " held still" : " released"));
	}
}
