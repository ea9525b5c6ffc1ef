/*
 * Spawns four prefabs at four spawn points on frame-count timers. Each copy is destroyed 10
 * seconds after it appears.
 */
using UnityEngine;

public class birdinstanciate : MonoBehaviour 
{
	public GameObject  set1;
	public GameObject  set2;
	public GameObject  set3;
	public GameObject  set4;
	
	public Transform barrelEnd ;
	public Transform canpos;
	public Transform redpos;
	public Transform greenpos;
	public float a = 0;
	public float b = 0;
	public float c = 0;
	public float d = 0;
	
	
	GameObject gamemanager;
	void Start () {
		
	}
	
	void Update () 
	{	
		// Steps are per frame, not per second, so the thresholds fall after about 500, 600, 667
		// and 375 frames for set1 to set4.
		a += 0.01f;
		b += 0.02f; 
		c += 0.03f;
		d += 0.04f;
		
		// The counter resets to 0 before spawning, so the cycle repeats.
		if(a>=5)
		{
			a=0;
			GameObject Go = Instantiate (set1, barrelEnd.position,barrelEnd.rotation) as GameObject;
			Destroy(Go,10f);
			
			
		}
		if(b>=12)
		{
			b=0;
			GameObject Go = Instantiate (set2, canpos.position,canpos.rotation) as GameObject;
			Destroy(Go,10f);
		}
		
		if(c>=20)
		{
			c=0;
			GameObject Go = Instantiate (set3, redpos.position,redpos.rotation) as GameObject;
			Destroy(Go,10f);
		}
		
		if(d>=15)
		{
			d=0;
			GameObject Go = Instantiate (set4, greenpos.position,greenpos.rotation) as GameObject;
			Destroy(Go,10f);
		}
		
		
		
		
	}
}
