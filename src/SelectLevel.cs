/*
 * Level screen for the first theme. Start scales the GUITextures from a 1280x800 layout, locks the
 * buttons past the progress stored under UnlockTheme1, and shows the page holding the latest
 * unlock. Check runs from Start and from every Update, and it hit-tests each left click. A tap on
 * a level shows the loading overlay and loads that level's scene 0.5 s later.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	
	
	/// <summary>
	/// Hidden once progress reaches 20. While it is active, tapping it requests the purchase at
	/// index 1 of the product list.
	/// </summary>
	public GUITexture unlockall;
	public Texture locktex;
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture loading;
	public GUITexture emptyboard;
	public GUITexture leftarrow;
	public GUITexture rightarrow;
	/// <summary>
	/// Index i loads the scene Level(i+1). A locked button holds locktex, and comparing against
	/// that texture is the lock test.
	/// </summary>
	public GUITexture[] T1Levels;
	public static int levelnum;
	public static int LevelClicked = 01;
	private Vector3 startPos;
	/// <summary>
	/// Set to 1 on the first accepted level tap and not cleared in this class, so only one load
	/// gets scheduled.
	/// </summary>
	int onceonly=0;
	public GameObject  set1;
	public GameObject  set2;
	
	public GUITexture[] allTextures;
    /// <summary>
    /// Layout size that the sizes below refer to. On a 1920x1080 screen, Back at 113x91 becomes
    /// 169.5 by 122.85 pixels.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
	
	void Start () 
	{
		Check();
		// This pass scales every child GUITexture from its current inset; the textures sized
		// below then get their own sizes instead.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
        for (int i = 0; i < allTextures.Length; i++)
        {
            GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }
		GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(loading,buildTexPageWidth,buildTexPageHeight);
		
		GuiTextureSizer(Back,113f,91f);
		GuiTextureSizer(emptyboard,1071f,509f);
		GuiTextureSizer(leftarrow,72f,90f);
		GuiTextureSizer(rightarrow,72f,90f);
		GuiTextureSizer(unlockall,280f,103f);
		for(int i=0;i<T1Levels.Length;i++)
		{
			GuiTextureSizer(T1Levels[i],137f,118f);
		}
		
		// GetInt yields 0 for a missing key, so a fresh install is raised to 1 and level 1 stays
		// playable.
		if(PlayerPrefs.GetInt("UnlockTheme1") <= 0)
        {
            PlayerPrefs.SetInt("UnlockTheme1", 1); 
        }
	    LockAll();
		if(PlayerPrefs.GetInt("UnlockTheme1") >= 20)
		
		{
			unlockall.gameObject.SetActive(false);
			
			
		}
		// Picks the page that shows the frontier: up to 10 shows set1 and above 10 shows set2, so
		// a count of 12 calls right().
		if(PlayerPrefs.GetInt("UnlockTheme1")<=10)
		{
			left();
			
		}
		if(PlayerPrefs.GetInt("UnlockTheme1")>10)
		{
			right();
			
		}
		
	}
	
	void LockAll()
	{
		// Locks from the index equal to the count upward, so a count of 3 leaves levels 1 to 3
		// open. A count at or past the array length locks none.
		for(int i=PlayerPrefs.GetInt("UnlockTheme1");i<T1Levels.Length;i++)
		{
			T1Levels[i].texture=locktex;
		}
	}
	void Update ()
	{
	if(Input.GetKeyDown(KeyCode.Escape))
	{
	Invoke("back",0.5f);
	}
	Check();
	}


	void Check ()
	{
		 if (Input.GetMouseButtonDown(0))
		  {
				if (unlockall.GetScreenRect().Contains(Input.mousePosition) && unlockall.gameObject.active ==true)
				{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]); 
				
				}


			if (Back.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.PunchScale(Back.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				Invoke("back",0.5f);
			}
			for(int i=0;i<T1Levels.Length;i++)
			{
				if (T1Levels[i].GetScreenRect().Contains(Input.mousePosition) && T1Levels[i].texture!=locktex && onceonly==0)
					{
						onceonly=1;
						SoundController.Static.PlayClickSound();
						levelnum=i+1;
						print (levelnum);
					
					loading.enabled=true;
					Invoke("LoadNextLevel",0.5f);
					}
				
			}
			
			 if (leftarrow.GetScreenRect().Contains(Input.mousePosition))
			{
				iTween.PunchScale(leftarrow.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				SoundController.Static.PlayClickSound();
				Invoke("left",0.2f);
				
			}
			
			
			 if (rightarrow.GetScreenRect().Contains(Input.mousePosition))
			 {
				iTween.PunchScale(rightarrow.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				SoundController.Static.PlayClickSound();
				Invoke("right",0.2f);
				
			}	
			
		  }
		
		
	}
	
	void LoadNextLevel()
	{
		string lvl = "Level"+levelnum.ToString();
		Application.LoadLevel(lvl);
	
	}
	void back()
	{
		SoundController.Static.PlayClickSound();
		
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Puts set1 at the origin, parks set2 10 units along x, and leaves only the right arrow shown;
	/// right() mirrors this.
	/// </summary>
	void left()
	{
		set1.transform.position=new Vector3(0,0,0);
		set2.transform.position=new Vector3(10,0,0);
		
		leftarrow.gameObject.SetActive(false);
		rightarrow.gameObject.SetActive(true);
		
	}
	void right()
	{
		set2.transform.position=new Vector3(0,0,0);
		set1.transform.position=new Vector3(10,0,0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(false);
		
		
	}
}
