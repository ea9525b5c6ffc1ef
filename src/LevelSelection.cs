/*
 * Scales the child GUITextures from the reference size in ScreenWidth and ScreenHeight to the
 * screen, and exposes the saved count of unlocked levels as the static level.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	
	public GUITexture[] leveltex;
	public int[] target;
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	public float ScreenWidth;
	public float ScreenHeight;
	public GUITexture[] allTextures;
	public static int level = 1;
	void Start () {
		
		
		allTextures =  this.transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		// A missing or non-positive count becomes 1, so level is at least 1.
		if(PlayerPrefs.GetInt("UnlockedLevels")<=0)
		{
	       
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		
		
		
		level = PlayerPrefs.GetInt("UnlockedLevels");
     
	}
	private void SetUIResolution()
	{
		
		foreach(GUITexture Tex in allTextures)
		{
			// Each value becomes screen size times value divided by reference size; with a
			// reference of 1280, x of 640 and a 1920-wide screen, x becomes 960.
			DivideX = ScreenWidth / Tex.pixelInset.x;
		    DivideY = ScreenHeight / Tex.pixelInset.y;
			DivideWidth = ScreenWidth / Tex.pixelInset.width;
			DivideHeight = ScreenHeight /Tex.pixelInset.height;
			Tex.pixelInset = new Rect((Screen.width / DivideX), (Screen.height / DivideY), (Screen.width / DivideWidth), (Screen.height / DivideHeight));
		}
		
	}
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
		}
	}
}
