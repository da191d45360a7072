/*
 * Runs the level-complete screen. Start plays a one-shot clip, sizes each GUITexture from the
 * screen width, and slides the buttons in with iTween. It shows one to three stars depending on
 * the stored score and plays a star sound for each. It also requests ads. After a 0.2 s delay,
 * Update starts polling clicks on the replay, menu, next/home and share textures. OnGUI draws the
 * level score and high score read from PlayerPrefs, unless the static hideText flag is set.
 */
using System;
using System.Collections;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
	public GUITexture backGUi;
	public GUITexture stuff3;
	public GUITexture stuff5;
	public GUITexture stuff6;
	public GUITexture stuff7;
	public GUITexture stuff8;
	public GUITexture stuff10;
	public GUITexture stuff13;
	public GUITexture starGui1;
	public GUITexture starGui2;
	public GUITexture starGui3;
	public GUITexture winGui;
	public GUITexture homeGUi;
	public GUISkin guiSkin;
	public Vector2 size;
	private int score;
	private int TotalS;
	private AudioSource bg;
	public AudioClip a;
	public float vol;
	public AudioClip star1Sound;
	public AudioClip star2Sound;
	public AudioClip star3Sound;
	/// <summary>
	/// Stays false until EnableEvents sets it 0.2 s after the coroutine starts, so clicks during
	/// the slide-in animation are ignored.
	/// </summary>
	private bool events;
	/// <summary>
	/// Viewport positions: x and y are fractions of the screen; z orders the GUI layers. The slide
	/// tweens later override the x of several of these.
	/// </summary>
	public Vector3 backGUiPos = new Vector3(0f, 0f, 0f);
	public Vector3 stuff3Pos = new Vector3(0.069f, 0.42f, 2f);
	public Vector3 stuff5Pos = new Vector3(0.692f, 0.52f, 2f);
	public Vector3 stuff6Pos = new Vector3(0.069f, 0.52f, 2.2f);
	public Vector3 stuff7Pos = new Vector3(0f, 0f, 2f);
	public Vector3 stuff8Pos = new Vector3(0.565f, 0.42f, 2f);
	public Vector3 stuff10Pos = new Vector3(0.35f, 0.82f, 2f);
	public Vector3 stuff13Pos = new Vector3(0.365f, 0.32f, 0f);
	public Vector3 starGui1Pos = new Vector3(0.38f, 0.5f, 3f);
	public Vector3 starGui2Pos = new Vector3(0.465f, 0.55f, 3f);
	public Vector3 starGui3Pos = new Vector3(0.555f, 0.5f, 3f);
	public Vector3 winGuiPos = new Vector3(0.41f, 0.82f, 3f);
	public Vector2 pos1 = new Vector2(0.38f, 0.55f);
	public Vector2 pos2 = new Vector2(0f, 0f);
	/// <summary>
	/// OnGUI reads only y, as a fraction of screen height for the SCORE row.
	/// </summary>
	private Vector2 scoreTextPos = new Vector2(0.392f, 0.6f);
	/// <summary>
	/// Scratch results of buttoncalculations. Each call overwrites them, so every pixelInset must
	/// be built right after its own buttoncalculations call.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	/// <summary>
	/// Static, so it is shared by every instance. When true, OnGUI draws nothing.
	/// </summary>
	public static bool hideText;
	
	private void Awake()
	{
		// The guard uses Unity's object truth test, so no ad call is made when the manager
		// singleton is absent.
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
		}
	}
	
	private void Start()
	{
		// On level 10, stuff5 is replaced by homeGUi before TextureControl runs, so layout, tween
		// and click handling all use the home texture. Its click then loads "Menu", because 10 + 1
		// is not below 11.
		if (PlayerPrefs.GetInt("Level") == 10)
		{
			stuff5 = homeGUi;
		}
		MenuManager.bgPlaying = true;
		PlayerPrefs.SetInt("DBg", 0);
		bg = gameObject.AddComponent<AudioSource>();
		bg.playOnAwake = true;
		bg.clip = a;
		bg.volume = vol;
		bg.loop = false;
		// PlayOneShot plays the clip once, with volume scaled by 3 times the source volume vol;
		// loop does not affect one-shot playback.
		bg.PlayOneShot(a, 3f);
		// Must run before the first OnGUI so the labels use the screen-scaled font size.
		ControlFontSize(guiSkin);
		TextureControl();
		// Score is read again from PlayerPrefs here; HideStars reads its own copy of the same
		// key.
		score = PlayerPrefs.GetInt("Score");
		TotalS = PlayerPrefs.GetInt("HighScore");
		GSConfig.checkAchievments();
        // This coroutine only waits 1.2 s. The ad itself is requested by the Invoke 0.7 s after
        // Start.
        StartCoroutine("AdsLevelCompl");
        Invoke("RequestToLoadAds", 0.7f);
    }
        
    void RequestToLoadAds() {
        Debug.Log("RequestToLoadAds");
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        }
        // Clears any pending invoke of this method, so the ad request fires once per Invoke.
        CancelInvoke("RequestToLoadAds");
    }
        
	private IEnumerator AdsLevelCompl ()
	{
		yield return new WaitForSeconds (1.2F);
	}
	
	private void Update()
	{
		if (events)
		{
			EnableBtn();
		}
	}

    /// <summary>
    /// GetMouseButtonDown is true only on the press frame, so each button reacts once per click.
    /// Any button whose screen rect contains the pointer acts.
    /// </summary>
    private void EnableBtn() {
        if (stuff6.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
            // Reloads the current level by scene name, e.g. stored Level 4 loads "Level4".
            Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
        }
        if (stuff3.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
            Application.LoadLevel("StartMenu");
            MenuManager.bgPlaying = false;
        }
        if (stuff5.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
            // Example: at level 9, 10 is saved and "Loading" is loaded. At level 10, 11 is not
            // saved and "Menu" is loaded.
            int nextLevel = PlayerPrefs.GetInt("Level") + 1;
            if (nextLevel < 11) {
                PlayerPrefs.SetInt("Level", nextLevel);
                Application.LoadLevel("Loading");
            } else {
                Application.LoadLevel("Menu");
            }
        }
        if (stuff8.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
            print("Share");
            if (OBMENOAdsManager.Instance) {
                OBMENOAdsManager.Instance.Share();
            }
        }
    }

    private void TextureControl()
	{
		backGUi.transform.position = backGUiPos;
		// backGUi and stuff7 are stretched to the full screen, so the ratios computed for them are
		// not applied.
		buttoncalculations(backGUi.gameObject.guiTexture.pixelInset.width, backGUi.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		backGUi.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		stuff3.transform.position = stuff3Pos;
		buttoncalculations(stuff3.gameObject.guiTexture.pixelInset.width, stuff3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		// Width is Screen.width × design width / 1280 and height is Screen.width × design height /
		// 1280, so the aspect ratio holds (see buttoncalculations).
		stuff3.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		stuff5.transform.position = stuff5Pos;
		buttoncalculations(stuff5.gameObject.guiTexture.pixelInset.width, stuff5.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff5.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		stuff6.transform.position = stuff6Pos;
		buttoncalculations(stuff6.gameObject.guiTexture.pixelInset.width, stuff6.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff6.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		stuff7.transform.position = stuff7Pos;
		buttoncalculations(stuff7.gameObject.guiTexture.pixelInset.width, stuff7.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff7.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		stuff8.transform.position = stuff8Pos;
		buttoncalculations(stuff8.gameObject.guiTexture.pixelInset.width, stuff8.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff8.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		stuff10.transform.position = stuff10Pos;
		buttoncalculations(stuff10.gameObject.guiTexture.pixelInset.width, stuff10.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff10.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		stuff13.transform.position = stuff13Pos;
		buttoncalculations(stuff13.gameObject.guiTexture.pixelInset.width, stuff13.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		stuff13.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		starGui1.transform.position = starGui1Pos;
		buttoncalculations(starGui1.gameObject.guiTexture.pixelInset.width, starGui1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		starGui1.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		starGui2.transform.position = starGui2Pos;
		buttoncalculations(starGui2.gameObject.guiTexture.pixelInset.width, starGui2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		starGui2.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		starGui3.transform.position = starGui3Pos;
		buttoncalculations(starGui3.gameObject.guiTexture.pixelInset.width, starGui3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		starGui3.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		// Must run before the star FadeTo/ScaleTo calls below; it starts the sound coroutine and
		// deactivates the unearned stars.
		HideStars();
		// Only x is tweened, from the preset position to its final spot, with a springy overshoot.
		iTween.MoveTo(stuff3.gameObject, iTween.Hash("x", 0.071, "time", 0.45, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(stuff5.gameObject, iTween.Hash("x", 0.692, "time", 0.6, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(stuff6.gameObject, iTween.Hash("x", 0.071, "time", 0.6, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(stuff8.gameObject, iTween.Hash("x", 0.674, "time", 0.6, "delay", 0.1, "easetype", "spring"));
		// On level 10, stuff10 is replaced by winGui, sized and placed with winGuiPos. The
		// original stuff10 keeps its earlier layout and gets no tween.
		if (PlayerPrefs.GetInt("Level") == 10)
		{
			stuff10 = winGui;
			buttoncalculations(winGui.gameObject.guiTexture.pixelInset.width, winGui.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
			stuff10.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
			stuff10.transform.position = winGuiPos;
			iTween.MoveTo(stuff10.gameObject, iTween.Hash("x", 0.34, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		}
		else
		{
			iTween.MoveTo(stuff10.gameObject, iTween.Hash("x", 0.31, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		}
		StartCoroutine("EnableEvents");
		// star texture control
		iTween.FadeTo(starGui1.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.7, "easetype", "easeOutQuint"));
		// The delays of 0.7, 0.9 and 1.2 s reveal the stars one after another.
		iTween.FadeTo(starGui2.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.FadeTo(starGui3.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.ScaleTo(starGui1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.ScaleTo(starGui2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.ScaleTo(starGui3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 1.2, "easetype", "easeOutQuint"));
	}
	
	private IEnumerator EnableEvents()
	{
		yield return new WaitForSeconds(0.2f);
		events = true;
	}
	
	private void HideStars()
	{
		// Only exact scores of 3000, 2000 or 1000 act here. Any other value leaves all three stars
		// active and plays no star sound.
		int levelScore = PlayerPrefs.GetInt("Score");
		if (levelScore == 3000)
		{
			StartCoroutine("playStarSound", 3);
		}
		if (levelScore == 2000)
		{
			StartCoroutine("playStarSound", 2);
			starGui3.gameObject.SetActive(false);
		}
		if (levelScore == 1000)
		{
			StartCoroutine("playStarSound", 1);
			starGui3.gameObject.SetActive(false);
			starGui2.gameObject.SetActive(false);
		}
	}
	
	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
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
	/// Derives a size from a texture's editor pixelInset, relative to a 1280-wide design. Example:
	/// an inset of 256×128 gives xval = 2, xdashval = 256×480/1280 = 96, ydashval = 480/96 = 5 and
	/// zval = 10. On a 1920-wide screen the new inset is 1920/5 = 384 by 1920/10 = 192. minscreen
	/// cancels out. The inputs are read from the current inset, which the caller then overwrites.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	/// <summary>
	/// Called possibly several times per frame. GUI uses a top-left origin, so the TOTAL SCORE row
	/// at 0.54 of the height sits just above the SCORE row at 0.6.
	/// </summary>
	private void OnGUI()
	{
		if (!hideText)
		{
			GUI.skin = guiSkin;
			GUIStyle style = new GUIStyle();
			style.fontSize = 20;
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width * 0.388f, Screen.height * 0.54f, Screen.width * 0.8f, Screen.height * 0.1f), "TOTAL SCORE ");
			GUI.Label(new Rect(Screen.width * 0.545f, Screen.height * 0.54f, Screen.width * 0.8f, Screen.height * 0.1f), ": " + TotalS);
			GUI.Label(new Rect(Screen.width * 0.388f, Screen.height * scoreTextPos.y, Screen.width * 0.8f, Screen.height * 0.1f), "SCORE ");
			GUI.Label(new Rect(Screen.width * 0.545f, Screen.height * scoreTextPos.y, Screen.width * 0.8f, Screen.height * 0.1f), ": " + score);
		}
	}
	
	/// <summary>
	/// Both branches set the same integer size, e.g. a width of 1920 gives 40 and a width of 800
	/// gives 16 (integer division).
	/// </summary>
	private void ControlFontSize(GUISkin gSkin)
	{
		if (Screen.width > 1024)
		{
			gSkin.label.fontSize = Screen.width / 48;
			gSkin.box.fontSize = Screen.width / 48;
			Debug.Log("Me NO");
			return;
		}
		gSkin.label.fontSize = Screen.width / 48;
		gSkin.box.fontSize = Screen.width / 48;
		Debug.Log("Must Be Effected");
		Debug.Log("Me Yes ");
	}
	
	/// <summary>
	/// The waits accumulate. With n = 3, the clips play about 0.2, 0.5 and 0.9 s after the start.
	/// The camera tagged MainCamera is looked up before each clip. An n outside 1–3 plays nothing.
	/// </summary>
	private IEnumerator playStarSound(int n)
	{
		switch (n)
		{
		case 1:
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(star1Sound, GameObject.FindWithTag("MainCamera").transform.position);
			break;
		case 2:
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(star1Sound, GameObject.FindWithTag("MainCamera").transform.position);
			yield return new WaitForSeconds(0.3f);
			AudioSource.PlayClipAtPoint(star2Sound, GameObject.FindWithTag("MainCamera").transform.position);
			break;
		case 3:
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(star1Sound, GameObject.FindWithTag("MainCamera").transform.position);
			yield return new WaitForSeconds(0.3f);
			AudioSource.PlayClipAtPoint(star2Sound, GameObject.FindWithTag("MainCamera").transform.position);
			yield return new WaitForSeconds(0.4f);
			AudioSource.PlayClipAtPoint(star3Sound, GameObject.FindWithTag("MainCamera").transform.position);
			break;
		}
	}
	
	/// <summary>
	/// Waits 1.6 s and then ends without further action.
	/// </summary>
	private IEnumerator AdsCom ()
	{
		yield return new WaitForSeconds (1.6F);
	}
}
