/*
 * Three small water components. SpecularLighting copies a light's forward direction into the
 * WaterBase shared material every frame, in edit mode too. WaterTile finds PlanarReflection and
 * WaterBase on its parent, or on itself when it has no parent, and forwards each render of the
 * tile with the current camera. DontDestroy keeps its GameObject across scene loads.
 */
using UnityEngine;
 [RequireComponent(typeof(WaterBase))]
[ExecuteInEditMode]
public class SpecularLighting : MonoBehaviour {
	public Transform specularLight;
	private WaterBase waterBase;
	
	public void Start () {
		waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
	}
	public void Update () {
		if (!waterBase) {
			// This lookup repeats each frame while missing, so a WaterBase that appears after
			// Start is still found.
			waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
		}
		// The shared material changes every renderer that uses it.
		if (specularLight && waterBase.sharedMaterial) {
			waterBase.sharedMaterial.SetVector ("_WorldLightDir", specularLight.transform.forward);
		}
	}
}
[ExecuteInEditMode()]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;
	
	public void Start () {
		AcquireComponents();
	}
	
	void AcquireComponents () {
		if (!reflection) {
			if(transform.parent){
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}else{
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}
		
		if (!waterBase) {
			if(transform.parent){
				waterBase = transform.parent.GetComponent<WaterBase>();
			}else{
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}

    public void OnWillRenderObject()
    {
        if (reflection)
        {
            // Called once for each camera that renders the tile, so reflection and water are
            // updated per camera.
            reflection.WaterTileBeingRendered(transform, Camera.current);
        }
        if (waterBase)
        {
            waterBase.WaterTileBeingRendered(transform, Camera.current);
        }
    }
}
public class DontDestroy : MonoBehaviour {
 void Awake()
 {
  DontDestroyOnLoad (gameObject);
 }
}
