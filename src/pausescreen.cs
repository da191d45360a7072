/*
 * Lays out the pause menu's textures relative to the screen size and acts on clicks that land on
 * the retry, close or home buttons. Every button resets the time scale and sets the listener
 * volume from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture pauseText;
	public	string levelName;


	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval; 

	private bool mgamesclicked;

	public Color selectedOverColor;
	Vector3 resetBtnpos = new Vector3(190, 130);
	
	void Start () 
	{
		levelName = Application.loadedLevelName;
		pauseText = GameObject.Find("pauseText").guiTexture;
		// Each button is sized as Screen.width * w / 1280 by Screen.width * h / 1280 for a texture
		// inset of w by h; for example, 256 by 128 on a 640-wide screen becomes 128 by 64.
		// Positions are set as fractions of the screen.
		buttoncalculations(pauseText.gameObject.guiTexture.pixelInset.width, pauseText.gameObject.guiTexture.pixelInset.height, 1280, 480);
		pauseText.pixelInset = new Rect(Screen.width/4.4f, Screen.height/(2.1f) , Screen.width / ydashval,Screen.width / zval);
		resetBtn = GameObject.Find("retry").guiTexture;
		buttoncalculations(resetBtn.gameObject.guiTexture.pixelInset.width, resetBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		resetBtn.pixelInset = new Rect(Screen.width/9.6f,Screen.height/3.5f, Screen.width / ydashval,Screen.width / zval);
		
		homeBtn = GameObject.Find("home").guiTexture;
		buttoncalculations(homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		homeBtn.pixelInset = new Rect(Screen.width/4.2f,Screen.height/3.5f, Screen.width / ydashval,Screen.width / zval);
		
		audioBtn = GameObject.Find("mute").guiTexture;
		buttoncalculations(audioBtn.gameObject.guiTexture.pixelInset.width, audioBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		audioBtn.pixelInset = new Rect(Screen.width/2.65f,Screen.height/3.5f, Screen.width / ydashval,Screen.width / zval);
		
		mGamesBtn = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mGamesBtn.pixelInset = new Rect(Screen.width/6.4f,Screen.height/9f, Screen.width / ydashval,Screen.width / zval);
		
		closeBtn = GameObject.Find("close").guiTexture;
		buttoncalculations(closeBtn.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		closeBtn.pixelInset = new Rect(Screen.width/1.9f,Screen.height/1.9f, Screen.width / ydashval,Screen.width / zval);
	}
	
	private void Update()
	{
		// Both the mouse position and GetScreenRect use screen pixels, so a click can be tested
		// directly against each button.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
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

	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth,pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	void MovementControl(Vector2 position)
	{		
		// Restarts the current level by reloading the name captured in Start. The rest of this
		// block still runs, because LoadLevel does not return early.
		if(resetBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.started = false;
			Application.LoadLevel(levelName);
			Time.timeScale = 1;
			if(!mute.mute1)
				AudioListener.volume = 1;
			else
				AudioListener.volume = 0;
		}
		// Resumes play in place by hiding this menu instead of loading a level.
		if(closeBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.gamepause= false;
			Time.timeScale = 1;
			this.gameObject.SetActive(false);
			if(!mute.mute1)
				AudioListener.volume = 1;
			else
				AudioListener.volume = 0;
		}
		
		if(homeBtn.GetScreenRect().Contains(position))
		{
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
			if(!mute.mute1)
				AudioListener.volume = 1;
			else
				AudioListener.volume = 0;
		}
		
	}
}
