/*
 * Level-fail screen: shows the round score and the stored total without changing them, scales its
 * GUITextures from a 1280x800 layout and schedules an ad after 2 s. It sends Retry, Home and
 * Escape to scene loads.
 */
using UnityEngine;

public class levelfail : MonoBehaviour {
	public GUITexture Retry;
	public GUITexture home;
	public GUITexture bg;
	public GUIText scoretext;
	public GUIText Totalscoretext;
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	public GUITexture[] allTextures;
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(0f,0f, Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
		
	}
	// Use this for initialization
	void Start () {


		
		// The font size is 3% of the screen width, truncated: 57 on a 1920-wide screen.
		scoretext.fontSize = (int)(Screen.width*0.03);
		scoretext.text = GameManager.score.ToString ();
		Totalscoretext.fontSize = (int)(Screen.width * 0.03);
		Totalscoretext.text = PlayerPrefs.GetInt("TotalScore").ToString();

		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
		for(int i =0; i< allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}
		// The background is resized after the loop, so its layout size is always the full
		// 1280x800.
		GuiTextureSizer (bg, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer (Retry, 280, 100);
		
		GuiTextureSizer(home, 130,100);

		Invoke("ShowAd", 2);
	}
	void ShowAd()
	{
		
		if(gameConfigs.mee)
			
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 2);
		}
	}
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)){
			Invoke("PreviousPage", 0.5f);
		}
		if(Input.GetMouseButtonDown(0)){
			if(Retry.GetScreenRect().Contains(Input.mousePosition))
			{
				SoundController.Static.PlayClickSound();
				print("levelload");
				Invoke("fail",0.5f);
			}

			// Home loads at once, unlike Retry and Escape, which wait 0.5 s.
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				SoundController.Static.PlayClickSound();
				Application.LoadLevel("MainMenu");
			}
			
			
		}
		
	}

	void fail(){
		// Reloads the level only when LevelClicked is 1, and levelnum 3 gives the scene name
		// "Level3"; otherwise Retry does nothing.
		if(SelectLevel.LevelClicked == 1){

			string Levelname ="Level"+SelectLevel.levelnum.ToString();
			Application.LoadLevel(Levelname);
		}

	}
	void PreviousPage(){
			Application.LoadLevel("LevelSelection1");


	}
}
