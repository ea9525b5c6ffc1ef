/*
 * Spawns the prefab at barrelEnd about every 130 frames (0.01 per frame up to 1.3), removing each
 * copy after 20 seconds.
 */
using UnityEngine;

public class carmoveinstan : MonoBehaviour {

	public GameObject  rocketPrefab ;
	
	public Transform barrelEnd ;
	
	public float t = 0;
	
	
	
	GameObject gamemanager;
	void Start () {
		

	}
	
	void Update () {	
		
		t+= 0.01f;
		
		if(t>=1.3)
		{
			t=0;
			GameObject Go = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;
			Destroy(Go,20f);
		}
		
	}
}
