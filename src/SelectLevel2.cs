/*
 * Level screen for the third theme, laid out for an 800x1280 portrait design. Start scales the
 * GUITextures and locks the buttons past the count stored under UnlockTheme3. Update polls left
 * clicks: Back goes to ThemeSelection at once, and an unlocked level tap shows the loading overlay
 * and loads the scene 0.5 s later.
 */
using UnityEngine;

public class SelectLevel2 : MonoBehaviour {

	public Texture locktex;
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture loading;
	
	public GUITexture[] T1Levels;
	public static int levelnum;
	public static int LevelClicked = 01;
	
	public GUITexture[] allTextures;
    private float buildTexPageWidth = 800;
    private float buildTexPageHeight = 1280;

	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

	
	void Start () 
	{
		allTextures = transform.GetComponentsInChildren<GUITexture>();
        for (int i = 0; i < allTextures.Length; i++)
        {
            GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }
		GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(loading,buildTexPageWidth,buildTexPageHeight);
		
		GuiTextureSizer(Back,300,95f);
		for(int i=0;i<T1Levels.Length;i++)
		{
			GuiTextureSizer(T1Levels[i],97f,89f);
		}
		
		// A missing key reads as 0 and is raised to 1.
		if(PlayerPrefs.GetInt("UnlockTheme3") <= 0)
        {
            PlayerPrefs.SetInt("UnlockTheme3", 1); 
           
        }
	LockAll();
	 PlayerPrefs.SetInt("UnlockTheme3", 8); 
	}
	
	void LockAll()
	{
		// Locks indices from the stored count upward, so with a count of 3, the fourth button
		// onward shows locktex.
		for(int i=PlayerPrefs.GetInt("UnlockTheme3");i<T1Levels.Length;i++)
		{
			T1Levels[i].texture=locktex;
		}
	}
	void Update () 
	{
		
		 if (Input.GetMouseButtonDown(0))
		  {
			if (Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("ThemeSelection");
			}
			for(int i=0;i<T1Levels.Length;i++)
			{
				if (T1Levels[i].GetScreenRect().Contains(Input.mousePosition) && T1Levels[i].texture != locktex)
					{
						// Offset by 16 past the first theme, so index 0 loads Level17 and index 7
						// loads Level24.
						levelnum=i+1+16;
						print (levelnum);
					
					loading.enabled=true;
					Invoke("LoadNextLevel",0.5f);
					}
				
			}
		  }
		
	}
	
	void LoadNextLevel()
	{
		string lvl = "Level"+levelnum.ToString();
		Application.LoadLevel(lvl);
	
	}
}
