using UnityEngine;

public class flyanim : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Play is called again every frame.
		GetComponent<Animation>().Play("BirdFly");
	}
}
