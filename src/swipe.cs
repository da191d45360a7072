/*
 * Moves a gear texture to one of several slots by comparing where a press on this object started
 * and ended.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
	public GUITexture gear;
	private bool isclicked;
	Vector2 pos1;
	Vector2 pos2;
	bool isdown;
	bool isright;
	bool isup;
	
	void Awake()
	{
		gear.pixelInset = new Rect(0, -gear.pixelInset.height+0.1f, Screen.width / 10, Screen.width / 10);
	}
	
	void  Update () 
	{
		// A swipe must travel more than 80 pixels, for example from x 300 to x 150. pos1 and pos2
		// persist between frames, so the same result is applied every frame until the next press
		// sets both to the same point.
		if((pos1.x - pos2.x)> 80 && !isup)
		{
			print("left swipe");
			gear.pixelInset = new Rect(-(gear.pixelInset.height/18), -(gear.pixelInset.height / 1.5f), Screen.width / 10, Screen.width / 10);
			isright = false;
		}
		if((pos1.x - pos2.x)< -80 && !isup)
		{
			print("right");
			gear.pixelInset = new Rect((gear.pixelInset.height/1), -(gear.pixelInset.height / 1.5f), Screen.width / 10, Screen.width / 10);
			isright = true;
		}
		if((pos1.y - pos2.y)> 80 && !isright)
		{
			print("down swipe");
			gear.pixelInset = new Rect(0, -(gear.pixelInset.height / 1.5f), Screen.width / 10, Screen.width / 10);
			isdown = true;
			isup = false;
		}
		if((pos1.y - pos2.y)< -80 && !isright)
		{
			print("up");
			gear.pixelInset = new Rect(0, (gear.pixelInset.height / 1f), Screen.width / 10, Screen.width / 10);
			isup = true;
			isdown = false;
		}
		print(" isdown "+isdown+" isup "+isup+" isright "+isright);
	}
	
	void OnMouseDown()
	{
		isclicked = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}
	
	void OnMouseUp()
	{
		isclicked = false;
		pos2 = Input.mousePosition;
	}
}
