/*
 * Shows a loading screen while a level streams in, then loads it. Start builds the level name from
 * the saved "Level" preference, sizes the full-screen textures and lays out the title graphics,
 * which slide in with iTween. Each frame, Update advances a rotation angle that OnGUI uses to draw
 * a spinning wheel, and polls stream progress. Once progress reaches 1, it starts a one-second
 * wait and then loads the level. buttoncalculations writes the shared fields ydashval and zval,
 * which the following pixelInset line reads, so it must run first.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Manages the loading screen and loads the current level once it is ready.
/// </summary>
public class Loading : MonoBehaviour {

	public static string levelName = string.Empty;
	private GUITexture loadTexture;
	/// <summary>
	/// Wheel rotation in degrees; Update adds one each frame, so the spin speed follows the frame
	/// rate.
	/// </summary>
	private float angle = 10;
	private Vector2 deltaPivot = Vector2.zero;
	public GUITexture Frame;
	public GUITexture LoadingGui;
	public GUITexture BribeviaGui;
	public GUITexture TitleGui;
	public GUITexture blackfade;
	public Texture2D wheelTexture;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	float min = 0;	//	Used for smooth progress towards actual progress.
	bool levelLoading = false;
	float xval;
	float xdashval;
	float ydashval;
	float zval;


	// Use this for initialization
	void Start () {
		//Ad
		if(MTSAdsManager.Instance)
			MTSAdsManager.Instance.ShowAd(GameState.MENU);


		// Initialise level name
		levelName = "Level"+PlayerPrefs.GetInt("Level");
		// Initialise wheel
		wheelPosition = new Rect( Screen.width / 2 - Screen.width / 16, Screen.height / 2.5f, Screen.width / 8f, Screen.width / 8f );
		wheelCenter = new Vector2( wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f );
		// Initialise loading texture
		loadTexture = GameObject.Find("Loading").guiTexture;
		loadTexture.pixelInset = new Rect( 0, 0, Screen.width, Screen.height );
		TextureControl ();

	}
	void TextureControl(){
		blackfade.transform.position = new Vector3 (0, 0, 0.1f);
		// Called here only for the shared fields; this inset is then set to full screen
		// regardless.
		buttoncalculations (blackfade.gameObject.guiTexture.pixelInset.width, blackfade.gameObject.guiTexture.pixelInset.height, 1280, 480);
		blackfade.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		Frame.transform.position = new Vector3 (0, 0, 1);
		buttoncalculations (Frame.gameObject.guiTexture.pixelInset.width, Frame.gameObject.guiTexture.pixelInset.height, 1280, 480);
		Frame.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		LoadingGui.transform.position = new Vector3 (0.42f, 0.1f, 1);
		buttoncalculations (LoadingGui.gameObject.guiTexture.pixelInset.width, LoadingGui.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// Divides by the values from the preceding buttoncalculations call, scaling the texture's
		// current inset by screen width against a 1280-wide layout. A 256x64 texture on a
		// 1920-wide screen gives 1920/5 by 1920/20, that is 384x96.
		LoadingGui.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);

		BribeviaGui.transform.position = new Vector3 (2, 0.36f, 1);
		buttoncalculations (BribeviaGui.gameObject.guiTexture.pixelInset.width, BribeviaGui.gameObject.guiTexture.pixelInset.height, 1280, 480);
		BribeviaGui.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);

		TitleGui.transform.position = new Vector3 (-2, 0.7f, 1);
		buttoncalculations (TitleGui.gameObject.guiTexture.pixelInset.width, TitleGui.gameObject.guiTexture.pixelInset.height, 1280, 480);
		TitleGui.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);

		iTween.MoveTo(BribeviaGui.gameObject,iTween.Hash("x",0.32f,"time",0.5,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(TitleGui.gameObject,iTween.Hash("x",0.4f,"time",0.5,"delay",0.1,"easetype","spring"));
	}

	// Update is called once per frame
	void Update () {
		angle++;

		float progress = Application.GetStreamProgressForLevel( levelName );	//	Progress from 0.0 - 1.0

		if( min <= progress){
			min += 1;
		}
		// The flag keeps the coroutine from starting again on later frames while the level is
		// still loading.
		if( !levelLoading && Application.GetStreamProgressForLevel( levelName ) == 1 ) {
			levelLoading = true;
			StartCoroutine(wait ());
		}
		print ("min" + min);

	}

	void OnGUI() {
		Matrix4x4 backupMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle,wheelPosition.center+deltaPivot);
		GUI.DrawTexture(wheelPosition,wheelTexture);
		// Restores the matrix so later GUI drawing is not rotated.
		GUI.matrix=backupMatrix;
	}

	IEnumerator wait() {
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
	}
	void xfun(float buttonwidth,float buttonheight){
		xval = buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres, float minscreen){
		xdashval = buttonwidth * minscreen/pageres;
	}
	void ydashfun(float minscreen, float xdashval){
		ydashval = minscreen/xdashval;
	}
	void zfun(){
		zval = xval*ydashval;
	}
	/// <summary>
	/// ydashval ends as pageres/buttonwidth and zval as pageres/buttonheight, so minscreen cancels
	/// out. Neither width nor height may be zero for a finite result.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight, float pageres, float minscreen){
		//	based on size of the respective images
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}
}
