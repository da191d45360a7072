/*
 * Sets the assigned GUIText's font size from the screen width at start.
 */
using UnityEngine;

public class GUITextMan : MonoBehaviour {
	
	public GUIText guiText;
	
	// Use this for initialization
	void Start () {
		ControlFontSize(guiText);
	}
	
	void GuiText(string s){
	guiText.text=s;	
	}
	
	// Update is called once per frame
	void Update () {
	}

	#region Size_Control
	
	void ControlFontSize(GUIText gText) {
		// Only screens at least 1200 high and 800 wide get width/24. Every other size gets
		// width/26, e.g. 480 wide gives 18.
		if (Screen.height <=800 && Screen.width <= 480) 
		{
		gText.fontSize = Screen.width / 26;
			return;
		}	
		
		if (Screen.height >=1200 && Screen.width >= 800) 
		{
		gText.fontSize = Screen.width / 24;
			return;
		}
	gText.fontSize = Screen.width / 26;
	}
	#endregion
}
