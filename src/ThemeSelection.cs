/*
 * Theme picker laid out for an 800x1280 portrait design. Start scales each child GUITexture, then
 * sizes the three theme buttons, Back and the full-screen background. Update loads LevelSelection1
 * to 3 for a tapped theme, and MainMenu for Back.
 */
using UnityEngine;

public class ThemeSelection : MonoBehaviour {
	
	public GUITexture Theme1;
	public GUITexture Theme2;
	public GUITexture Theme3;
	public GUITexture BG;
	public GUITexture Back;
	
	
	public GUITexture[] allTextures;
    private float buildTexPageWidth = 800;
    private float buildTexPageHeight = 1280;
	public static int themeselected = 1;
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
	
	void Start () 
	{
		allTextures = transform.GetComponentsInChildren<GUITexture>();
        // Rescales each child from its own inset, treated as a size in the design space.
        for (int i = 0; i < allTextures.Length; i++)
        {
            GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }

		// On a 1080x1920 screen, each theme button becomes 405 by 424.5 pixels.
		GuiTextureSizer(Theme1,300f,283f);
		GuiTextureSizer(Theme2,300f,283f);
		GuiTextureSizer(Theme3,300f,283f);
		GuiTextureSizer(Back,305f,100f);
		GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		  {
			if (Theme1.GetScreenRect().Contains(Input.mousePosition))
			{
			Application.LoadLevel("LevelSelection1");
			}
			if (Theme2.GetScreenRect().Contains(Input.mousePosition))
			{
			Application.LoadLevel("LevelSelection2");
			}
			if (Theme3.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("LevelSelection3");
			}
			if (Back.GetScreenRect().Contains(Input.mousePosition))
			{
			Application.LoadLevel("MainMenu");
			}
		  }
	}
}
