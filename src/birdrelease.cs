/*
 * Every 200 frames (t rising 0.01 per frame to 2), spawns the prefab at barrelEnd and destroys it
 * after 8 seconds.
 */
using UnityEngine;

public class birdrelease : MonoBehaviour {

	public GameObject  rocketPrefab ;
	
	public Transform barrelEnd ;
	
	public float t = 0;
	
	
	
	GameObject gamemanager;
	void Start () {
		

	}
	
	void Update () {	
		
		t += 0.01f;
		
		if(t>=2)
		{
			t=0;
			GameObject Go = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;
			Destroy(Go,8f);
		}
		
	}
	
}
