using UnityEngine;

public class addforce : MonoBehaviour {
	
	public GameObject cube1;

	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!cube1)
			return;
		// Destroy is deferred by 0.1 seconds, and until then the collider is switched off on every
		// frame.
		Destroy(cube1,0.1f);
		
		
	cube1.GetComponent<Collider>().enabled = false;
		
	}
}
