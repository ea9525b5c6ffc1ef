// Stand-in for Unity's Standard Assets water (WaterBase, PlanarReflection): a renderer, so no drawing; each keeps the tile and camera it was handed.
using UnityEngine;

public class WaterBase : MonoBehaviour
{
	public Material sharedMaterial;
	public Transform tile;
	public Camera renderingCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		renderingCamera = currentCam;
	}
}

public class PlanarReflection : MonoBehaviour
{
	public Transform tile;
	public Camera renderingCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		renderingCamera = currentCam;
	}
}
