/*
 * Loops clip h on an AudioSource added at wake-up, with pan level and volume chosen by panlTank.
 * Each frame, it plays while the "Sound" preference is 1 and soundOn is set, and stops when that
 * preference is 0. StartSound and StopSound toggle soundOn.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioClip a;
	public AudioClip b;
	public AudioClip h;
	public AudioClip r;
	private AudioSource accelClip;
	private AudioSource breaksClip;
	public GameObject TankCol;
	public bool panlTank;
	private bool soundOn;
	// Use this for initialization
	void Awake(){
		accelClip = gameObject.AddComponent<AudioSource> ();
		accelClip.playOnAwake = true;
		accelClip.clip = h;
		accelClip.loop = true;
		accelClip.pitch = 1.0f;
		accelClip.volume = 0.1f;
		if (panlTank) {	
			accelClip.panLevel = 0.2f;
			accelClip.volume = 0.1f;
		} else {	
			accelClip.panLevel = 0.25f ;
			accelClip.volume = 0.1f;
		}
	}
	/// <summary>
	/// Start runs after Awake, so these pan and volume values replace the ones set there.
	/// </summary>
	void Start () {
		if (panlTank) {	
			accelClip.panLevel = 0.9f;
			accelClip.volume = 0.05f;
		} else {
			accelClip.panLevel = 0.75f;
			accelClip.volume = 0.1f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("Sound")==1 && soundOn) {
			accelClip.pitch = 1.0f;
			// The isPlaying check keeps the loop from restarting every frame.
			if (!accelClip.isPlaying) accelClip.Play ();
	
		}
		if (PlayerPrefs.GetInt("Sound")==0) {
			accelClip.Stop ();
		}
	} 
	void  PlayCrashSound () {
		if (PlayerPrefs.GetInt("Sound")==1) {
			Debug.Log("Played");
			accelClip.volume = 0.1f;
			// PlayOneShot layers clip h at volume scale 5 over the looping playback without
			// interrupting it.
			accelClip.PlayOneShot (h,5);
		}
	}
	void tankSound(bool val){
		multitouch.tank=val;
		Debug.Log (multitouch.tank);
		Debug.Log (multitouch.tank);
		Debug.Log (multitouch.tank);
	}
	void StartSound(){
		soundOn=true;
	}
	void StopSound(){
		soundOn=false;
	}
}
