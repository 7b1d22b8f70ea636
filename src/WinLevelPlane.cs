/*
 * When the static canAnimateWinScreen flag is set, slides this plane along Z from startPos to
 * midPos. It then plays the medal animation if wonMedal is set. The medal shrinks and turns to a
 * 180 degree yaw, and the first time its yaw reaches 90 a sound plays and a particle effect
 * spawns. The object needs an AudioSource for playSfx.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class WinLevelPlane : MonoBehaviour
{
	float width;
	float height;
	string text;
	float startPos = -13;
	/// <summary>
	/// midPos is never assigned, so it stays 0 and the plane slides from z -13 to 0.
	/// </summary>
	float midPos;
	[NonSerialized]
	public static bool canAnimateWinScreen;
	[NonSerialized]
	public static bool wonMedal;
	public GameObject medal;
	bool animateOnce;
	public AudioClip boomFx;
	public GameObject particleFx;
	public virtual void Start()
	{
		// Hides the medal and sets its start pose: y 0.5, yaw 135, scale 0.7.
		medal.SetActive(false);
		Vector3 position = medal.transform.localPosition;
		position.y = 0.5f;
		medal.transform.localPosition = position;
		Quaternion rotation = medal.transform.localRotation;
		Vector3 angles = rotation.eulerAngles;
		angles.y = 135;
		rotation.eulerAngles = angles;
		medal.transform.localRotation = rotation;
		medal.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}
	
	public virtual void Update()
	{
		if (canAnimateWinScreen)
		{
			StartCoroutine(animatePlane());
			// Clearing the flag in the same frame starts one slide per trigger.
			canAnimateWinScreen = false;
		}
	}
	
	public virtual IEnumerator animatePlane()
	{
		float t = 0;
		while (t < 1.0f)
		{
			// At 1.1 per second the slide takes about 0.9 s, and it ends exactly on midPos, so the
			// check below passes.
			t += UnityEngine.Time.deltaTime * 1.1f;
			Vector3 position = transform.position;
			position.z = Mathf.SmoothStep(startPos, midPos, t);
			transform.position = position;
			yield return null;
		}
		if (Mathf.Abs(transform.position.z - midPos) < 1)
		{
			// The medal eases from the plane's own yaw and X/Z scale, not from its start pose.
			StartCoroutine(animateMedal(transform.localPosition, transform.localRotation.eulerAngles.y, transform.localScale));
		}
	}
	
	public virtual IEnumerator animateMedal(Vector3 _pos, float _rot, Vector3 _scale)
	{
		if (wonMedal)
		{
			print("Won Medal :D");
			medal.SetActive(true);
			float t = 0;
			while (t < 1.0f)
			{
				t += UnityEngine.Time.deltaTime * 1.5f;
				Vector3 scale = medal.transform.localScale;
				scale.x = Mathf.SmoothStep(_scale.x, 0.15f, t);
				medal.transform.localScale = scale;
				scale = medal.transform.localScale;
				scale.z = Mathf.SmoothStep(_scale.z, 0.2f, t);
				medal.transform.localScale = scale;
				Quaternion rotation = medal.transform.localRotation;
				Vector3 angles = rotation.eulerAngles;
				// Yaw eases toward 180 over about 0.67 s.
				angles.y = Mathf.SmoothStep(_rot, 180f, t);
				rotation.eulerAngles = angles;
				medal.transform.localRotation = rotation;
				if (medal.transform.localRotation.eulerAngles.y >= 90)
				{
					// animateOnce is never reset, so the sound and particles fire once per
					// component, even if the win animation runs again.
					if (!animateOnce)
					{
						playSfx(boomFx);
						UnityEngine.Object.Instantiate(particleFx, transform.position, transform.rotation);
						animateOnce = true;
					}
				}
				yield return null;
			}
		}
		else
		{
			print("No Medal :(");
		}
	}
	
	public virtual void playSfx(AudioClip _sfx)
	{
		GetComponent<AudioSource>().clip = _sfx;
		// The clip is swapped in every call, but Play runs only while the source is idle.
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	public virtual void Main()
	{
	}
}
