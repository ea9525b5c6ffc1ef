/*
 * Level-complete screen: Awake adds the round's GameManager.score to the TotalScore kept in
 * PlayerPrefs. Start then shows both scores, resizes its GUITextures, submits the total to the
 * leaderboard and schedules an ad and an achievement check. While HUD is active, clicks on the
 * next, home and more-games buttons play a click and change scene or open an external page.
 */
using UnityEngine;
using Prime31;
public class levelComplete : MonoBehaviour {
	public GUITexture nextbtn;
	public GUITexture MoreGames;
	public GUITexture HOMEbtn;
	public GUITexture Bg;
	public GameObject HUD;
	public int levelno;
	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUITexture[] allTextures;
	public int totalscore;
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		// Sizes are given for a 1280x800 layout and scaled to the screen, with the position reset
		// to 0,0; a 280x100 button on a 1920x1080 screen becomes 420x135.
		guitextureName.pixelInset = new Rect(0f,0f, Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
		
	}
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		totalscore=PlayerPrefs.GetInt("TotalScore");
		// This runs on every Awake, so each time this screen loads the current score is added once
		// more.
		totalscore=totalscore+GameManager.score;
		PlayerPrefs.SetInt("TotalScore",totalscore);

	}
	void ShowAd()
	{
		if(gameConfigs.mee)
			
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
		}
	}
	// Use this for initialization
	void Start () {
		Invoke ("ShowAd",2);

		scoretext.fontSize = (int)(Screen.width*0.03);
		scoretext.text = GameManager.score.ToString ();
		Totalscoretext.fontSize = (int)(Screen.width * 0.03);

		Totalscoretext.text = PlayerPrefs.GetInt("TotalScore").ToString();

		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
		// Each child's existing inset size is treated as a 1280x800 layout size; the calls after
		// the loop then override the buttons and the background.
		for(int i =0; i< allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}
		GuiTextureSizer (nextbtn, 280, 100);
		GuiTextureSizer (MoreGames, 280, 100);

		GuiTextureSizer(HOMEbtn, 130,100);
		GuiTextureSizer (Bg, buildTexPageWidth, buildTexPageHeight);
		print ("TotalScore");
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, PlayerPrefs.GetInt("TotalScore"), string.Empty);
		
		Invoke ("CheckAch", 1);

	}


	void CheckAch(){
		GSConfig.CheckAchievments ();

	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)){
			Invoke("NextPage", 0.5f);
		}

		if(HUD.activeInHierarchy){
		
				if(Input.GetMouseButtonDown (0)){
					if(nextbtn.GetScreenRect().Contains(Input.mousePosition))
					{
							SoundController.Static.PlayClickSound();
						print(SelectLevel.levelnum);
						// The scene change waits 0.5 s, so the click sound has already started
						// when it happens.
						Invoke("NextPage", 0.5f);
						print ("NExt");
					}


				if(HOMEbtn.GetScreenRect().Contains(Input.mousePosition))
				{		SoundController.Static.PlayClickSound();
						Invoke("HomePage", 0.5f);
						print ("Home");
					}

					if(MoreGames.GetScreenRect().Contains(Input.mousePosition)){
								SoundController.Static.PlayClickSound();
							Application.OpenURL("market://search?q=pub:Example Publisher");
							print ("moregames");}


			}
				
		}
	}
	void HomePage(){
		Application.LoadLevel("MainMenu");
	}
	void NextPage(){

		Application.LoadLevel("LevelSelection1");

	}

	public void FaceBookShare()
	{
		FBMainMenu.Instance.ShareNew();
	}
}
