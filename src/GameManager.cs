/*
 * Runs one level's HUD, pause menu and win or loss state. Start finds the HUD and pause controls
 * by scene name, rescales them from a 1280 by 800 layout to the screen, and loads the saved score.
 * Update then handles Escape and taps on the pause, resume, restart and home buttons, counts the
 * timer down while the game runs, and checks for completion every frame. Other scripts report
 * shots, hits and bonuses through the public counter methods, and static fields such as score,
 * bulletcount and instance carry that state between them. Awake stops game time half a second
 * after the scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GUITexture transp;
	public GUITexture bulletboard;
	public GUITexture bottleboard;
	public GUITexture scoreboard;
	public GUITexture shootbutton;
	public GUITexture timeboard;
	public GUITexture Touchpad;
	public GUITexture PauseBG;
	public GUITexture pausebtn;
	public GUITexture restartbtn;
	public GUITexture resumebtn;
	public GUITexture pauseHome;
	public GameObject HUD;
	public int levelno;
	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUIText targettext;
	public GUIText bullettext;
	public GUIText timetext;
	public GUIText objectivetargettext;
	public GUIText objectivebullettext;
	public GUIText objectivetimetext;
	public GameObject popupGroup;
	public GameObject LevelFail;
	public GameObject LevelComplete;
	public GameObject pausepage;
	public static int score;
	public static int TotalScore;
	public int Tgcount;
	public int btscount;
	public int time;
	public int[] bullets;
	public int[] targets;
	public static GameManager instance; 
	public static int bulletcount;
	public static int Targetcount;
	public static int CurrentLevel;
	public GUITexture[] allTextures;
	
	/// <summary>
	/// Reference layout size; GuiTextureSizer scales design pixel sizes by the ratio of screen size
	/// to these values.
	/// </summary>
	private float buildTexPageWidth = 1280f; // x
	private float buildTexPageHeight = 800f; // y
	
	/// <summary>
	/// Moves the inset origin to 0,0 and scales width and height separately from the 1280 by 800
	/// layout, so proportions follow the screen; 268 by 270 on a 1920 by 1200 screen becomes 402 by
	/// 405.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight) {
		guitextureName.pixelInset = new Rect (0f,0f,Screen.width * (textureWidth / buildTexPageWidth),Screen.height * (textureHeight / buildTexPageHeight));
	}
	void Awake()
	{
		// Invoke counts game time, so once wait sets timeScale to 0, delayed calls in this class
		// fire only after timeScale is 1 again.
		Invoke ("wait", 0.5f);
	}
	void wait()
	{
		Time.timeScale = 0;
	}
	void Start () {
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.INGAME_page, 2);
		}
		// A missing PlayerPrefs key reads as 0.
		score = PlayerPrefs.GetInt ("Score");
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		
		transp = GameObject.Find ("transp").GetComponent<GUITexture> ();
		// The dimming overlay is shifted by half a screen and sized at 1.2 screens, then hidden
		// until a pause shows it.
		transp.pixelInset = new Rect (-Screen.width / 2,-Screen.height / 2, Screen.width * 1.2f, Screen.height * 1.2f);
		transp.gameObject.SetActive(false);
		
		pausebtn = GameObject.Find ("Pausebutton").GetComponent<GUITexture> ();
		PauseBG = GameObject.Find ("Pausebg").GetComponent<GUITexture> ();
		pauseHome = GameObject.Find ("pausehome").GetComponent<GUITexture> ();
		resumebtn = GameObject.Find ("Resume").GetComponent<GUITexture> ();
		restartbtn = GameObject.Find ("Restart").GetComponent<GUITexture> ();
		
		Touchpad = GameObject.Find ("touchpad").GetComponent<GUITexture> ();
		bulletboard = GameObject.Find ("bullet-board").GetComponent<GUITexture> ();
		scoreboard = GameObject.Find ("score-board").GetComponent<GUITexture> ();
		shootbutton = GameObject.Find ("shoot-button").GetComponent<GUITexture> ();
		bottleboard = GameObject.Find ("bottle-board").GetComponent<GUITexture> ();
		timeboard = GameObject.Find ("time-board").GetComponent<GUITexture> ();
		
		scoretext = GameObject.Find ("ScoreText").GetComponent<GUIText> ();
		Totalscoretext = GameObject.Find ("TotalScoreText").GetComponent<GUIText> ();
		targettext = GameObject.Find ("TargetText").GetComponent<GUIText> ();
		timetext = GameObject.Find ("TimeText").GetComponent<GUIText> ();
		bullettext = GameObject.Find ("BulletText").GetComponent<GUIText> ();
		objectivetargettext = GameObject.Find ("objectivetargettext").GetComponent<GUIText> ();
		objectivetimetext = GameObject.Find ("objectivetimetext").GetComponent<GUIText> ();
		objectivebullettext = GameObject.Find ("objectivebullettext").GetComponent<GUIText> ();
		popupGroup = GameObject.Find ("PopUp1");
		HUD = GameObject.Find ("HUD");
		pausepage = GameObject.Find ("Pausepage");
	
		
		CurrentLevel = levelno;
		print ("presentlevel" + CurrentLevel);
		
		// Each child GUITexture is rescaled first, treating its current inset size as the design
		// size and resetting its origin to zero.
		allTextures = this.transform.GetComponentsInChildren<GUITexture> ();
		
		foreach (GUITexture lt in allTextures) {
			GuiTextureSizer (lt,lt.pixelInset.width,lt.pixelInset.height);
		}
		
		// These fixed design sizes then overwrite the size set by the loop for each named texture.
		GuiTextureSizer (shootbutton,268f,270f);
		GuiTextureSizer (scoreboard,255f,106f);
		GuiTextureSizer (bulletboard,257f,116f);
		GuiTextureSizer (bottleboard,252f,135f);
		GuiTextureSizer (timeboard,276f,117f);
		GuiTextureSizer (Touchpad,700f,800f);
		GuiTextureSizer (resumebtn,262f,101f);
		GuiTextureSizer (restartbtn,262f,101f);
		GuiTextureSizer (pauseHome,262f,101f);
		GuiTextureSizer (pausebtn,70f,81f);
		GuiTextureSizer (PauseBG,542f,649f);
		
		instance = this;
		// LevelSelection.level is 1-based, so level 1 reads bullets[0], and the array needs at
		// least that many entries.
		bulletcount = bullets [LevelSelection.level-1];
		// Font sizes follow screen width: at 1280 pixels, 0.035 gives 44 and 0.05 gives 64.
		objectivetargettext.fontSize=(int)((Screen.width)*0.035);
		objectivebullettext.fontSize=(int)((Screen.width)*0.035);
		objectivetimetext.fontSize=(int)((Screen.width)*0.035);
		scoretext.fontSize=(int)((Screen.width)*0.05);
		scoretext.text = score.ToString();
		Totalscoretext.fontSize=(int)((Screen.width)*0.05);
		Totalscoretext.text = TotalScore.ToString();
		targettext.fontSize=(int)((Screen.width)*0.05);
		targettext.text = Tgcount.ToString();
		bullettext.fontSize=(int)((Screen.width)*0.05);
		bullettext.text = btscount.ToString();
		timetext.fontSize=(int)((Screen.width)*0.05);
		timetext.text = time.ToString();
		
	
	}
	public void ReduceBullets()
	{   
		// Only btscount, which the HUD shows, stops at 0; the static bulletcount can go negative.
		bulletcount--;
		btscount--;
		if (btscount <= 0) {
						btscount=0;
		}
		bullettext.text = btscount.ToString();
		// The fail test runs half a second later, using the counts at that moment, so a hit
		// reported in the meantime still counts.
		Invoke("CheckforFail",0.5f);
	}
	public void IncreaseBullets()
	{
		btscount = btscount+2;
		bulletcount = bulletcount+2;
		bullettext.text = btscount.ToString();
	}
	public void RefillBullets()
	{
		// Sets only the static count to 6; btscount and its text stay unchanged.
		bulletcount = 6;
	}
	public void decreasetargetcount()
	{
	
		// Lowers only the static Targetcount; the shown target number changes only through
		// DecreaseTgcount.
		Targetcount--;
		bullettext.text = btscount.ToString();
	}
	public void IncreaseScore()
	{
		
		// A hit adds 10, a bonus adds 30 and DecreaseScore takes away 1; the static score has no
		// lower limit.
		score = score+10;
		scoretext.text = score.ToString();
	}
	public void IncreaseScorebybonus()
	{
	
		score = score+30;
		scoretext.text = score.ToString();
	}
	public void DecreaseScore()
	{
	
		score = score-1;
		scoretext.text = score.ToString();
	}
	public void DecreaseTgcount()
	
	{
		// Check and CheckforFail test Tgcount, so reaching 0 or less completes the level on the
		// next Update.
		Tgcount --;
		targettext.text = Tgcount.ToString();
	}
	public void increaseTime()
	{
		// time counts frames and the display shows time/60, so 500 adds about 8 seconds at 60
		// frames per second.
		time = time +500;
		timetext.text = (time/60).ToString();
	}
	/// <summary>
	/// Escape pauses through this half a second later, while the pause button stops time at once.
	/// </summary>
	void MakeTimeZero()
	{
		Time.timeScale = 0;	
	}
	void Update()
	{
	
		if(Input.GetKeyUp(KeyCode.Escape))
		{
	     	// Pausing needs a running game and a visible HUD; a hidden HUD then marks the pause
	     	// page as shown.
	     	if(Time.timeScale == 1 && HUD.activeInHierarchy)
	     	{
				HUD.SetActive (false);
				SoundController.Static.PlayClickSound();
				iTween.PunchScale(pausebtn.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				// The page moves down one unit here and Resume moves it back up one unit, so each
				// pause must pair with exactly one Resume.
				pausepage.transform.Translate(0,-1,0);
				transp.gameObject.SetActive(true);
                Invoke("MakeTimeZero",0.5f);
				
			}
			// In the same frame as an Escape pause, timeScale is still 1 because MakeTimeZero is
			// delayed, so one press never pauses and resumes together.
			if(Time.timeScale == 0)
	     	{
				SoundController.Static.PlayClickSound ();
				iTween.PunchScale(resumebtn.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				Time.timeScale = 1;
				// Only a shown pause page (the HUD hidden) is moved back up.
				if(!HUD.activeInHierarchy)
					Invoke("Resume",0.4f);
	     	}
		}
		if(Input.GetMouseButtonDown(0) ) 
			{
				if(pausebtn.GetScreenRect().Contains(Input.mousePosition) && HUD.activeInHierarchy)
				{
					HUD.SetActive(false);
					SoundController.Static.PlayClickSound();
					iTween.PunchScale(pausebtn.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
					pausepage.transform.Translate(0,-1,0);
					transp.gameObject.SetActive(true);
					Time.timeScale = 0;
				}
				// The restart, resume and home buttons act only while the pause page is active;
				// each sets timeScale to 1 so that its delayed Invoke can fire.
				if(restartbtn.GetScreenRect().Contains(Input.mousePosition)  && pausepage.activeInHierarchy == true)
				{ 
					

					Invoke("ReStart",0.5f);
					iTween.PunchScale(restartbtn.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
					Time.timeScale = 1;
					
				}
				if(resumebtn.GetScreenRect().Contains(Input.mousePosition) && pausepage.activeInHierarchy == true)
				{
					SoundController.Static.PlayClickSound ();
					iTween.PunchScale(resumebtn.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
					Invoke("Resume",0.4f);
					Time.timeScale = 1;
					
				}
				if(pauseHome.GetScreenRect().Contains(Input.mousePosition) && pausepage.activeInHierarchy == true)
				{ 
					SoundController.Static.PlayClickSound ();
					iTween.PunchScale(pauseHome.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
					Invoke ("HomePage",0.5f);
					Time.timeScale = 1;
					
				}
			}
		// The timer drops by one each running frame; 3600 frames shows as 60.
		if(Time.timeScale == 1)
		{
			  time--;
		}
		timetext.text = (time/60).ToString();
		// The test is for exactly 0, which is met on the frame the countdown reaches it.
		if(time == 0 )
		{
			Invoke ("LevelFailed",0.5f);
		}
		Check();
	}
	
	void LevelCompleted()
	{
		print(levelno);
		// UnlockTheme1 moves forward only when the finished level is the highest unlocked one: a
		// stored 3 with SelectLevel.levelnum 3 becomes 4, while replaying level 2 changes nothing.
		if(PlayerPrefs.GetInt("UnlockTheme1") == SelectLevel.levelnum )
	    {
			PlayerPrefs.SetInt("UnlockTheme1",SelectLevel.levelnum+1);
		}
		Application.LoadLevel ("LevelComplete");
		
		
		
	}
	void LevelFailed()
	{
		
		Application.LoadLevel ("LevelFailedd");
	}
	void levelnum()
	{
		
		// Builds the scene name from levelno; 2 gives LevelSelection2.
		string level = "LevelSelection"+levelno;
		Application.LoadLevel (level) ;
	}
	void CheckforFail()
	{
	   // The level fails only when no bullets are left and targets remain; a count of 0 targets is
	   // handled by Check.
	   if (btscount == 0 && Tgcount>0) {
			Debug.Log ("fail");
			Invoke ("LevelFailed", 0.5f);
		}
		
	}
	void Check()
	{
		// Both tests require Tgcount of 0 or less, so running out of targets completes the level
		// whatever the bullet count.
		if (btscount == 0 && Tgcount<= 0) {
			Tgcount = 0;
			Debug.Log ("Completed");
			Invoke ("LevelCompleted", 0.5f);
		
		}
		if(Tgcount <= 0) {
			Tgcount = 0;
			Debug.Log ("Completed");
			Invoke ("LevelCompleted", 0.5f);
			
		}
	}
	void Resume()
	{
		
		// Shows the HUD again, which re-enables the pause button, hides the overlay and moves the
		// pause page back up one unit.
		HUD.SetActive(true);
		transp.gameObject.SetActive (false);
		pausepage.transform.Translate (0,1,0);
		
	}
	void PopupPage()
	
	{
	}
	void HomePage()
	{
		Application.LoadLevel("MainMenu");
	}
	void ReStart()
	{
		// Reloads the current scene; static fields keep their values, but Start reloads score from
		// PlayerPrefs.
		Application.LoadLevel (Application.loadedLevel);
	}
}
