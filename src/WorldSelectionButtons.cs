/*
 * Loads a level-selection scene when a tap is released on one of six world buttons. Once Start's
 * half-second wait ends, Update starts touchManager each frame. On a release, touchManager
 * raycasts from the main camera, waits, and acts only if MainMover.sliding is false, so a release
 * that starts a panel slide opens nothing. A matched button is flattened, plays the click through
 * playSfx, and its scene loads 0.4 seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class WorldSelectionButtons : MonoBehaviour
{
	public AudioClip clickSfx;
	/// <summary>
	/// Keeps Update from reading taps during the first 0.5 seconds after Start.
	/// </summary>
	private bool firstTouchDelayFlag;
	private RaycastHit hitInfo;
	private Ray ray;
	public WorldSelectionButtons()
	{
	}
	public virtual IEnumerator Start()
	{
		firstTouchDelayFlag = false;
		yield return new WaitForSeconds(0.5F);
		firstTouchDelayFlag = true;
	}
	public virtual void Update()
	{
		if (firstTouchDelayFlag)
		{
			// A new coroutine starts every frame. StartCoroutine runs it at once up to its first
			// yield, so it ends right away unless the button was released that frame.
			StartCoroutine(touchManager());
		}
		else
		{
		}
	}
	public virtual IEnumerator touchManager()
	{
		if (Input.GetMouseButtonUp(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hitInfo))
			{
				string objectHitName = hitInfo.transform.gameObject.name;
				// The 0.1 s wait lets MainMover set sliding on the same release before the flag is
				// read.
				yield return new WaitForSeconds(0.1F);
				if (!MainMover.sliding)
				{
					string buttonName = objectHitName;
					if (buttonName == "ep_1_button")
					{
						// Buttons are matched by GameObject name. Scaling the hit object shows the
						// press, and the 0.4 s wait lets the click play before the scene changes.
						hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
						playSfx(clickSfx);
						yield return new WaitForSeconds(0.4F);
						Application.LoadLevel("level_Selection_ep1");
					}
					else
					{
						if (buttonName == "ep_2_button")
						{
							hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
							playSfx(clickSfx);
							yield return new WaitForSeconds(0.4F);
							Application.LoadLevel("level_Selection_ep2");
						}
						else
						{
							if (buttonName == "ep_3_button")
							{
								hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
								playSfx(clickSfx);
								yield return new WaitForSeconds(0.4F);
								Application.LoadLevel("level_Selection_ep3");
							}
							else
							{
								if (buttonName == "ep_4_button")
								{
									hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
									playSfx(clickSfx);
									yield return new WaitForSeconds(0.4F);
									Application.LoadLevel("level_Selection_ep4");
								}
								else
								{
									if (buttonName == "ep_5_button")
									{
										hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
										playSfx(clickSfx);
										yield return new WaitForSeconds(0.4F);
										Application.LoadLevel("level_Selection_ep5");
									}
									else
									{
										if (buttonName == "ep_6_button")
										{
											hitInfo.transform.gameObject.transform.localScale = new Vector3(6.6F, 0.01F, 6.6F);
											playSfx(clickSfx);
											yield return new WaitForSeconds(0.4F);
											Application.LoadLevel("level_Selection_ep6");
										}
										else
										{
										}
									}
								}
							}
						}
					}
				}
				else
				{
				}
			}
			else
			{
			}
		}
		else
		{
		}
	}
	/// <summary>
	/// Needs an AudioSource on this GameObject. The clip is swapped even while one plays, but Play
	/// is called only when the source is idle.
	/// </summary>
	public virtual void playSfx(AudioClip _sfx)
	{
		GetComponent<AudioSource>().clip = _sfx;
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
		}
	}
	public virtual void Main()
	{
	}
}
