using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
				// Destroys the clone after 1.5 seconds.
				Destroy	(gameObject, 1.5f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
