/*
 * Starts looping background music on an added AudioSource when "Sound" is 1 and
 * MenuManager.bgPlaying is not yet set. It keeps the object across scene loads. Update then keeps
 * the music playing or stops it as the preference changes.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour {
	
	private AudioSource bg;
	public AudioClip a;
	public float vol;
	private bool checks=false;
	
	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt("Sound")==1) {
			if (!MenuManager.bgPlaying) {
				bg = gameObject.AddComponent<AudioSource>();
				bg.playOnAwake = true;
				bg.clip = a;
				bg.loop = true;
				bg.volume = vol;
				bg.panLevel = Random.Range(0.5f,0.95f);
				MenuManager.bgPlaying = true;
				bg.loop=true;
				bg.Play();
				bg.panLevel=0.10f;	
				DontDestroyOnLoad(gameObject);
			}
		} else if(bg != null) {
			bg.Stop();	
		}
	}
	
	#region Private Methods
	// Use this for initialization
	void Start () {
		StartCoroutine(checkSound());
	}
	
	// Update is called once per frame
	void Update () {
	if(PlayerPrefs.GetInt("Sound")==1){
			if(MenuManager.bgPlaying && PlayerPrefs.GetInt("DBg")==1){
				// Destroys this object while music is flagged as playing and "DBg" is 1;
				// GameManager.Awake sets "DBg" to 1.
				Destroy(gameObject);
			}
			if(bg!=null){
				if(!bg.isPlaying){
					bg.Play();
					bg.loop = true;
					bg.volume = vol;
				}	
			}
		}else{
			if(bg!=null){
				bg.Stop();	
			}
		}
	}
	#endregion
	IEnumerator checkSound() {
	yield return new WaitForSeconds(0.6f);
		checks = true;
	}
}
