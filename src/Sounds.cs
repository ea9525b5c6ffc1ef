/*
 * Sound toggle laid out for a 1280x800 design. A left click on the ON button pauses all audio
 * through AudioListener.pause, and a click on the OFF button resumes it. Each case moves the two
 * buttons 0.725 in y, in opposite directions.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public GUITexture Soundbg;
	public GUITexture SoundONdummy;
	public GUITexture SoundOFFdummy;

	public GUITexture[] allTextures;
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;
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
		
		// On a 1920x1080 screen, the 157x55 background becomes 235.5 by 74.25 pixels.
		GuiTextureSizer(Soundbg,157f,55f);
		GuiTextureSizer(SoundONdummy,73f,46f);
		GuiTextureSizer(SoundOFFdummy,73f,46f);
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		  {
			// The else-if lets one click trigger at most one branch, and the moves in the OFF
			// branch exactly undo those in the ON branch.
			if (SoundONdummy.GetScreenRect().Contains(Input.mousePosition))
			{
				SoundOFFdummy.transform.Translate(0,-0.725f,0);
			    SoundONdummy.transform.Translate(0,0.725f,0);
				print ("sound on");
				AudioListener.pause = true;
				
				
				
			}
			else if (SoundOFFdummy.GetScreenRect().Contains(Input.mousePosition))
			{
				AudioListener.pause = false;
				SoundOFFdummy.transform.Translate(0,0.725f,0);
			    SoundONdummy.transform.Translate(0,-0.725f,0);
				print ("sound off");
				
			}
		 }
		
		
	}
}
