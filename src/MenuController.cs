/*
 * Handles main menu taps: on a left mouse release, touchManager raycasts from the main camera
 * through the cursor and picks an action by the name of the object hit, playing the tap clip
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MenuController: MonoBehaviour
{
		
	public AudioClip tap;
	Text textField;

	public virtual void Awake (){

		// Resets the time scale to 1 and the physics step to 0.02 seconds, whatever they were
		// before this scene started.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		
		

	}
	
	public virtual void Update () {
		
		StartCoroutine(touchManager());
		

	}
	
	public virtual IEnumerator touchManager (){
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit hitInfo;
			hitInfo = new RaycastHit ();
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hitInfo)) {
				
				string objectHitName = hitInfo.transform.gameObject.name;
				switch (objectHitName) {
				
				   case "Button_1": 
						{
							playSfx (tap);
							// The pause lets the tap clip be heard before WorldSelection replaces
							// the scene.
							yield return new WaitForSeconds (0.4f);
		
							Application.LoadLevel ("WorldSelection");
						}
						break;
					case "Button_2": 
						{
							playSfx (tap);

							Application.Quit ();

						}
						break;
					

				}
			}

		}
	}
	public virtual void playSfx(AudioClip _sfx){
		
		GetComponent<AudioSource>().clip = _sfx;
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play ();
		}

	}


}
