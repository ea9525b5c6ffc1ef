/*
 * Shows a settings panel: on start it rescales every child GUITexture from a design resolution to
 * the current screen, stretches the background past the screen edges and animates the panel in
 * with iTween. Pressing Escape or tapping close sets Time.timeScale back to 1 and hides the panel.
 */
using UnityEngine;

public class SettingsNew : MonoBehaviour {
	public GUITexture bg;
	public GameObject popbg;
	public GUITexture close;
	void Start () {
		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
		// Scaling runs before bg is sized, so if bg is one of the children its scaled inset is
		// replaced on the next line.
		SetUIResolution();
		bg.pixelInset = new Rect(-Screen.width/2 , -Screen.height/2 , Screen.width*1.2f , Screen.height*1.2f);
		iTween.ScaleFrom (popbg, iTween.Hash ("x", -0.2f, "y", -0.2f, "time", 0.5));
		iTween.FadeTo (close.gameObject, iTween.Hash ("alpha", 1, "time", 0.50f));
	}
	/// <summary>
	/// resolution set 
	/// </summary>

	private float DivideX , DivideY , DivideWidth , DivideHeight;
	public float ScreenWidth;
	public float ScreenHeight;
	public GUITexture[] allTextures;
	void SetUIResolution(){//resolution 
		foreach(GUITexture G in allTextures)
		{
			DivideX = ScreenWidth/G.pixelInset.x;
			DivideY = ScreenHeight/G.pixelInset.y;
			DivideWidth = ScreenWidth/G.pixelInset.width;
			DivideHeight = ScreenHeight/G.pixelInset.height;
			
			// Each value works out to Screen.width*inset/ScreenWidth: with ScreenWidth 1280, inset
			// x 320 and a 1920-wide screen, DivideX is 4 and x becomes 480. An inset of 0 divides
			// to infinity and comes back as 0.
			G.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp (KeyCode.Escape)){
			Time.timeScale =1;
			gameObject.SetActive(false);
		}

		if(Input.GetMouseButtonDown(0)){
			if(close.GetScreenRect().Contains(Input.mousePosition) && close.gameObject.activeInHierarchy){
				iTween.PunchScale(close.gameObject,iTween.Hash("x",0.02,"y",0.02,"time",0.2f));
				Time.timeScale =1;
				gameObject.SetActive(false);
			}
		}
	}
}
