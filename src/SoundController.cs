/*
 * Plays game sound effects and exposes itself through the static Static field, which is only set
 * to this instance once its Start has run.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioClip clickSound;
	public AudioClip BottleShoot;
	public AudioClip SpclBottleShoot;
	public AudioClip GunShoot;
	public static SoundController Static;
	public AudioSource[] audioSources;
	public GameObject BgSoundsObj;
	void Start () {
		Static = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Playbottleshoot(){

		switchAudioSources(BottleShoot);
	}
	public void PlayClickSound(){
		GetComponent<AudioSource>().PlayOneShot(clickSound);
	}
	public void playSpclbottleShoot(){

		GetComponent<AudioSource>().PlayOneShot(SpclBottleShoot);
	}
	public void playgunshot(){
				
		GetComponent<AudioSource>().PlayOneShot(GunShoot);
	}


	/// <summary>
	/// Alternates between two sources so a bottle sound can overlap one still playing on the first;
	/// audioSources needs at least two entries.
	/// </summary>
	void switchAudioSources(AudioClip clip){
		if(audioSources[0].isPlaying){
			audioSources[1].PlayOneShot(clip);
		}
		else{
			audioSources[0].PlayOneShot(clip);

		}
	}
}
