/*
 * Plays one random clip from the array of the first flag that is set, checked in the order pech,
 * ouch, death, then destroys its object after the clip's length.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SfxManager: MonoBehaviour
{

	public bool playPech = true;
	public bool playOuch;
	public bool playDeath;

    public AudioClip[] pechSfx;
	public AudioClip[] ouchSfx;
	public AudioClip[] deathSfx;
	AudioClip currentSfx;
	
	float chanceOfPlay;
	public virtual void Awake(){

		chanceOfPlay = UnityEngine.Random.value;
		
	}
    public virtual void Start () {

		

		if(playPech){
			// A single draw in Awake sets the odds: pech plays below 0.5, ouch below 0.4 and death
			// below 0.95; a skipped sound leaves the object in place.
			if(chanceOfPlay >= 0.5f){
				return;
			}
			currentSfx = pechSfx [UnityEngine.Random.Range (0, pechSfx.Length)];
			StartCoroutine("playAndDestroy");
		}

		else if(playOuch){
			if(chanceOfPlay >= 0.4f){
				return;
			}
			currentSfx = ouchSfx [UnityEngine.Random.Range (0, ouchSfx.Length)];
			StartCoroutine("playAndDestroy");
		}
		else if(playDeath){
			if(chanceOfPlay >= 0.95f){
				return;
			}
			currentSfx = deathSfx [UnityEngine.Random.Range (0, deathSfx.Length)];
			StartCoroutine("playAndDestroy");
		}
		
	}
	public virtual IEnumerator playAndDestroy(){
		GetComponent<AudioSource>().clip = currentSfx;
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play ();
		}
		yield return new WaitForSeconds (currentSfx.length);
		Destroy (gameObject);
	}
}
