/*
 * Runs a truck level. It shows an objective box and a start button; pressing the button reveals
 * the driving controls and messages the main camera. Each frame it switches colliders on walls,
 * "col" objects and landmines by their distance from the tank, or from truck1 if no tank is found.
 * It also scrolls the texture on the PDirection objects and starts the armscar1 animation.
 * LevelComplete turns newsmoothfollow.timescore into a score award and then loads the result
 * scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
		
	public static GameManager instance;
	public GUITexture startbtn;
	public GUITexture boxGui;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public GameObject g4;
	public GameObject g5;
	public GameObject truckLight;
	private bool tr;
	
 	private int score;
	
	GameObject obj1;
	GameObject obj2;
	GameObject obj3;
	int levelno;
	private bool fails;
	private bool anim1;
	private bool anim2;
	private bool anim3;
	private bool anim4;
	private bool anim5;
	
	/// <summary>
	/// Texture offset added per second to the PDirection materials; the default moves one texture
	/// width per second along u.
	/// </summary>
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
	public int materialIndex=0;
	
    Vector2 uvOffset = Vector2.zero;
	public GUISkin guiSkin;
	
	private string PopUpText;
	private bool hideText;
	
	Vector2 scoreTextPos = new Vector2(0.22f,0.77f);
	
	public void Awake(){
		// With "DBg" at 1, a BgSounds object destroys itself while MenuManager.bgPlaying is true.
		PlayerPrefs.SetInt("DBg",1);	
	}
	
	
	// Use this for initialization
	void Start () {
		if(OBMENOAdsManager.Instance)
		OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);

		ControlFontSize(guiSkin);
		truckLight=GameObject.Find("TruckLights");
		levelno=PlayerPrefs.GetInt("Level");
		
		// Levels 1 and 6 add the tank-loading step, so their box is 0.27 of screen height instead
		// of 0.2.
		if(PlayerPrefs.GetInt("Level")==1 || PlayerPrefs.GetInt("Level")==6){
			PopUpText=" \n*  Drive and load the tank on the truck . \n*  Transport and park your truck to the destination \n point.";
			boxGui.pixelInset= new Rect(Screen.width * 0.17f,Screen.height * 0.012f,Screen.width * 0.8f,Screen.height * 0.27f);
		}else
		{
			PopUpText="* Transport and park your truck to the destination \n point.";
			boxGui.pixelInset= new Rect(Screen.width * 0.17f,Screen.height * 0.012f,Screen.width * 0.8f,Screen.height * 0.2f);
		}
		
		g1 = GameObject.Find("NewPlayareabtns");
		g3 = GameObject.Find("Gear");
		g4 = GameObject.Find("popC");
		// The controls stay hidden, and hideText stays false so OnGUI draws the objective until
		// the start button is pressed.
		ShowControls(false);
		
		startbtn.transform.position = new Vector3(0,0,1);
		boxGui.transform.position = new Vector3(0,0,1);
		startbtn.pixelInset= new Rect(Screen.width * 0.01f,Screen.height * 0.0065f,Screen.width * 0.15f,Screen.height * 0.1f);
		Debug.Log(newsmoothfollow.timescore);
		
		tr = true;
		
		obj1 = GameObject.Find("boundary");
		obj2=GameObject.FindWithTag("Tank");
		obj3 = GameObject.Find("col");
		
		instance = this;
		Reset ();
		
		truckLight.SetActive(false);
		if (levelno==1) {
			truckLight.SetActive(false);
		}
	}
	
	/// <summary>
	/// ShowControls also sets hideText, so showing the controls hides the objective text. ShowCon
	/// toggles the same objects without touching it.
	/// </summary>
	void ShowControls(bool con){
		g1.SetActive(con);
		g3.SetActive(con);
		g4.SetActive(con);
		hideText=con;
	}
	
	void ShowCon(bool con){
		g1.SetActive(con);
		g3.SetActive(con);
		g4.SetActive(con);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Acts only on a press inside the start button's screen rectangle. It then shows the
		// controls, sends Starts, Startst and StartsM to the main camera, and hides the button and
		// the box.
		if(startbtn.GetScreenRect().Contains(Input.mousePosition)){
			if(Input.GetMouseButtonDown (0)){
			ShowControls(true);
    		GameObject.FindWithTag("MainCamera").SendMessage("Starts",true);
			GameObject.FindWithTag("MainCamera").SendMessage("Startst",true);
			GameObject.FindWithTag("MainCamera").SendMessage("StartsM",true);
			startbtn.gameObject.SetActive(false);
			boxGui.gameObject.SetActive(false);
			}
		}
		EnableOrDisableCollider(obj1, obj2);
		PlayAnimation(obj1, obj2);
		SpecialCheckColl(obj2, obj3);
		SpecialCheckMine(obj2, obj3);
	}
	
	void LevelComplete()
	{
		// Truncated timescore picks the award: 0 to 120 earns 3000, 121 to 180 earns 2000, and
		// above 180 earns 1000. For example, 150.7 becomes 150 and earns 2000. The total is the
		// stored HighScore plus the award.
		int a = (int)newsmoothfollow.timescore;
		if(a<=120 && a>=0)
		{
				LevelManager.SetPermantScore(3000);
				LevelManager.SetTotalScore(PlayerPrefs.GetInt("HighScore")+3000);	
		}
		if(a>120 && a<=180)
		{
			LevelManager.SetPermantScore(2000);
			LevelManager.SetTotalScore(PlayerPrefs.GetInt("HighScore")+2000);	
		}
		if(a>180)
		{
			LevelManager.SetPermantScore(1000);
			LevelManager.SetTotalScore(PlayerPrefs.GetInt("HighScore")+1000);	
		}
		Application.LoadLevel("LevelComplete");
		
	}
	
	void LevelFails()
	{
		
			Application.LoadLevel("LevelFails");	
	}
	
	
	void Reset () {
		score = 0;
	}
	
	void SetScore () {
	}
	
	/// <summary>
	/// Each of three x ranges turns on a numbered wall set while the vehicle's x is strictly inside
	/// it and turns it off elsewhere. The ranges overlap: x = 390 enables both WireWall and
	/// bounWallB.
	/// </summary>
	void EnableOrDisableCollider(GameObject obj, GameObject obj2){
		if(obj2==null){
			obj2=GameObject.Find("truck1");
		}
		
		if(obj2.transform.position.x < 560 && obj2.transform.position.x > 380){
			// Checks WireWall1 to 12, then bounWallB1 to 11 and bounWallC1 to 27 below; names not
			// found in the scene are skipped.
			for(int i = 1; i < 13; i++){
				if(GameObject.Find("WireWall" + i) != null){
				GameObject.Find("WireWall" + i).collider.enabled = true;
				}
			} 
		}else {
			for(int i = 1; i < 13; i++){
				if(GameObject.Find("WireWall" + i) != null){
				GameObject.Find("WireWall" + i).collider.enabled = false;
				}
			}
		}
		
		if(obj2.transform.position.x < 400 && obj2.transform.position.x > 44){
			
			for(int i = 1; i < 12; i++){
				if(GameObject.Find("bounWallB" + i) != null){
				GameObject.Find("bounWallB" + i).collider.enabled = true;
				}
			}
		}else {
			for(int i = 1; i < 12; i++){
				if(GameObject.Find("bounWallB" + i) != null){
				GameObject.Find("bounWallB" + i).collider.enabled = false;
				}
			}
		}
		
		if(obj2.transform.position.x < 130 && obj2.transform.position.x > -250){
			
			for(int i = 1; i < 28; i++){
				if(GameObject.Find("bounWallC" + i) != null){
				GameObject.Find("bounWallC" + i).collider.enabled = true;
				}
			}
		}else {
			for(int i = 1; i < 28; i++){
				if(GameObject.Find("bounWallC" + i) != null){
				GameObject.Find("bounWallC" + i).collider.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Plays GAnimClip1 on armscar1 once when the vehicle's z is above -300 and its x is below 430;
	/// anim1 prevents a replay.
	/// </summary>
	void PlayAnimation(GameObject obj1, GameObject obj2){
		if(obj2 == null){
			obj2=GameObject.Find("truck1");
		}
		
		if(obj2.transform.position.z > -300 ||obj2.transform.position.z > -200){
			if(obj2.transform.position.x < 430 && !anim1  && GameObject.Find("armscar1") != null){
				GameObject.Find("armscar1").animation.CrossFade("GAnimClip1");
				anim1 = true;
			}
		}
	}
	
	/// <summary>
	/// Checks col1..col199; a collider is on when ob1's position is within 35 of its own on
	/// both x and z.
	/// </summary>
	public void SpecialCheckColl(GameObject ob1, GameObject ob2s){
		if(ob1==null){
			ob1=GameObject.Find("truck1");
		}
		
		GameObject[] go=new GameObject[220];
		
		Vector3 pos;
		
		for(int i=1;i<200;i++){
			go[i]=GameObject.Find("col"+i);
			if(go[i] != null){
				pos=ob1.transform.position - go[i].transform.position;
				
      			// Square test that ignores height. For example, a col object 30 to the side and 34
      			// ahead is in range; 36 on either axis turns it off.
      			if(Mathf.Abs(pos.x) <= 35 && Mathf.Abs(pos.z) <=35){
					go[i].collider.enabled=true;
				}else{
					go[i].collider.enabled=false;
				}
			}
		}
	}
	
	/// <summary>
	/// Same square test for landminef1 to landminef99 with a half-width of 30, so a mine's collider
	/// is on only near the vehicle.
	/// </summary>
	public void SpecialCheckMine(GameObject ob1, GameObject ob2s){
		if(ob1==null){
			ob1=GameObject.Find("truck1");
		}
		GameObject[] go=new GameObject[120];
		
		Vector3 pos;
		
		for(int i=1;i<100;i++){
			go[i]=GameObject.Find("landminef"+i);
			if(go[i] != null){
				pos=ob1.transform.position - go[i].transform.position;
				if(Mathf.Abs(pos.x) <= 30 && Mathf.Abs(pos.z) <=30){
					go[i].collider.enabled=true;
				}else{
					go[i].collider.enabled=false;
				}
			}
		}
		
	}
	
	void LateUpdate()
	{
		
        // The offset keeps accumulating, e.g. after 2.5 s at the default rate it is (2.5, 0).
        uvOffset += uvAnimationRate * Time.deltaTime;
		
		
		// Applies the offset to the material at materialIndex on PDirection1 to 7, and only where
		// the renderer is enabled.
		for(int i=1;i<8;i++){
			if(GameObject.Find("PDirection"+i) != null){
				if(GameObject.Find("PDirection"+i).renderer.enabled){
		        	GameObject.Find("PDirection"+i).renderer.materials[ materialIndex ].SetTextureOffset(textureName, uvOffset);
				}
			}
		}
    }
	#region GUIMethods
	 void OnGUI(){
		if(!hideText){
		GUI.skin = guiSkin;
		
		GUIStyle style = new GUIStyle();
		style.fontSize=20;
		
		GUI.skin.label.normal.textColor = Color.white;
				
		// Levels 1 and 6 draw an "Objective :" heading at width/55 and the text at width/42 in the
		// same rectangle. Other levels draw only the text, lower at 0.855 of the screen height. On
		// a screen 1100 wide these sizes are 20 and 26.
		if(PlayerPrefs.GetInt("Level")==1 || PlayerPrefs.GetInt("Level")==6){
		 guiSkin.label.fontSize=Screen.width/55;
		 GUI.Label (new Rect (Screen.width*scoreTextPos.x, Screen.height*scoreTextPos.y, Screen.width*0.8f, Screen.height*0.5f),"Objective :");
		 guiSkin.label.fontSize=Screen.width/42;
		 GUI.Label (new Rect (Screen.width*scoreTextPos.x, Screen.height*scoreTextPos.y, Screen.width*0.8f, Screen.height*0.5f),PopUpText);
		}else{
		 guiSkin.label.fontSize=Screen.width/42;
		 GUI.Label (new Rect (Screen.width*scoreTextPos.x, Screen.height*0.855f, Screen.width*0.8f, Screen.height*0.5f),PopUpText);
		}
	}
	 }
	#endregion
	#region Size_Control
	
	/// <summary>
	/// Both branches set the label and box font size to width/42, e.g. 24 on a screen 1024 wide.
	/// </summary>
	void ControlFontSize(GUISkin gSkin) {
		if(Screen.width>1024){
			gSkin.label.fontSize=Screen.width/42;
			gSkin.box.fontSize=Screen.width/42;
			Debug.Log("Me NO");
		}else{
			gSkin.label.fontSize=Screen.width/42;
			gSkin.box.fontSize=Screen.width/42;
		Debug.Log("Must Be Effected");
		
		Debug.Log("Me Yes ");
		}
	}
	
	#endregion
}
