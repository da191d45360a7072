/*
 * When the "Sound" preference is 1, plays clip a on an added AudioSource; otherwise it deactivates
 * the object. With bgLoop set, Update restarts playback whenever it stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {

	private AudioSource bg;
	public AudioClip a;
	
	public bool bgLoop;
	public float vol=1.0f;
	public float panL=0.4f; 
	
	// Use this for initialization
	void Awake () {
		// Any stored value other than 1 disables the object, including an unset key, which
		// PlayerPrefs reads as 0.
		if (!PlayerPrefs.GetInt("Sound").Equals(1)) {
			gameObject.SetActive(false);
		} else {
			gameObject.SetActive(true);
			bg = gameObject.AddComponent<AudioSource>();
			bg.playOnAwake = true;
			bg.clip = a;
			bg.panLevel = panL;
			bg.volume = vol;
			bg.loop=bgLoop;
			bg.PlayOneShot(a,3.0f);
		}
	}
	
	void Start(){
		if (PlayerPrefs.GetInt("Sound").Equals(0))
		{
			bg.Stop(); 
		} 
	}
	
	// Update is called once per frame
	void Update () {
		if(bgLoop){
			if(!bg.isPlaying){
				bg.Play();
				bg.panLevel = panL;
				bg.volume = vol;
			}
		}
	}
}
