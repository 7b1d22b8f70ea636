/*
 * Makes the object breathe by running two coroutines side by side. One widens X to 105% and the
 * other squashes Z to 90% while shifting Z, and both then ease back at half speed. After a 0.3 s
 * pause, either coroutine sets animationFlag, and Update starts the next pair. Update also swaps
 * between two textures based on the parent Rigidbody's speed, so the object needs a parent with a
 * Rigidbody and at least two attitudeTextures.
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
public class BreathAnimation : MonoBehaviour
{
	private float startingWidth;
	private float startingHeight;
	private float startingPosZ;
	private float xScaleRatio;
	private float zScaleRatio;
	private bool animationFlag;
	private float animationSpeed;
	private float animationSpeedBackward;
	public Texture2D[] attitudeTextures;
	public virtual IEnumerator Start()
	{
		// Update starts cycles only while the flag is set, so keeping it false here holds the loop
		// until the starting values are captured.
		animationFlag = false;
		yield return new WaitForSeconds(1.0f);
		startingWidth = transform.localScale.x;
		startingHeight = transform.localScale.z;
		startingPosZ = transform.localPosition.z;
		xScaleRatio = 1.05f;
		zScaleRatio = 0.9f;
		animationSpeed = 1.5f;
		animationSpeedBackward = 0.5f;
		animationFlag = true;
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	public virtual void Update()
	{
		if (animationFlag)
		{
			// Clearing the flag first means each set of the flag starts exactly one pair of
			// coroutines.
			animationFlag = false;
			StartCoroutine(animateWidth());
			StartCoroutine(animateHeight());
		}
		// Above 0.22 the second texture is shown and below 0.005 the first; between those speeds
		// the current texture is kept, so small speed changes around one threshold don't swap it
		// back and forth.
		if ((transform.parent.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 0.22f))
		{
			GetComponent<Renderer>().material.mainTexture = attitudeTextures[1];
		}
		else
		{
			if ((transform.parent.gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.005f))
			{
				GetComponent<Renderer>().material.mainTexture = attitudeTextures[0];
			}
		}
	}
	
	public virtual IEnumerator animateHeight()
	{
		float targetScale = (startingHeight * zScaleRatio);
		float tergetPosition;
		if (!transform.parent)
		{
			// The shift is half the height lost: a height of 2 with a ratio of 0.9 moves Z by 0.1,
			// so one edge stays in place. Whether the shift is subtracted or added depends on
			// whether there is a parent.
			tergetPosition = (startingPosZ - ((1 - zScaleRatio) / 2) * startingHeight);
		}
		else
		{
			tergetPosition = (startingPosZ + ((1 - zScaleRatio) / 2) * startingHeight);
		}
		float t = 0;
		// t grows by deltaTime * 1.5, so the squash lasts about 0.67 s. SmoothStep clamps t, so
		// the final overshoot lands exactly on the target.
		while (t <= 1.0f)
		{
			t += (UnityEngine.Time.deltaTime * animationSpeed);
			Vector3 scale = transform.localScale;
			scale.z = Mathf.SmoothStep(startingHeight, targetScale, t);
			transform.localScale = scale;
			Vector3 position = transform.localPosition;
			position.z = Mathf.SmoothStep(startingPosZ, tergetPosition, t);
			transform.localPosition = position;
			yield return null;
		}
		float r = 0;
		// After the forward loop the scale equals targetScale exactly, so this passes and the
		// return runs at 0.75 per second, about 1.33 s.
		if ((transform.localScale.z >= targetScale))
		{
			while (r <= 1.0f)
			{
				r += (UnityEngine.Time.deltaTime * animationSpeed * animationSpeedBackward);
				Vector3 scale = transform.localScale;
				scale.z = Mathf.SmoothStep(targetScale, startingHeight, r);
				transform.localScale = scale;
				Vector3 position = transform.localPosition;
				position.z = Mathf.SmoothStep(tergetPosition, startingPosZ, r);
				transform.localPosition = position;
				yield return null;
			}
		}
		// The return pass ends exactly at startingHeight, so this always pauses and then re-arms
		// the cycle.
		if ((transform.localScale.z <= startingHeight))
		{
			yield return new WaitForSeconds(0.3f);
			animationFlag = true;
		}
	}
	
	/// <summary>
	/// Mirrors animateHeight on X only, growing to 105% without moving the object. It uses the same
	/// speeds, so both coroutines take the same number of frames.
	/// </summary>
	public virtual IEnumerator animateWidth()
	{
		float targetScale = (startingWidth * xScaleRatio);
		float t = 0;
		while (t <= 1.0f)
		{
			t += (UnityEngine.Time.deltaTime * animationSpeed);
			Vector3 scale = transform.localScale;
			scale.x = Mathf.SmoothStep(startingWidth, targetScale, t);
			transform.localScale = scale;
			yield return null;
		}
		float z = 0;
		if ((transform.localScale.x >= targetScale))
		{
			while (z <= 1.0f)
			{
				z += (UnityEngine.Time.deltaTime * animationSpeed * animationSpeedBackward);
				Vector3 scale = transform.localScale;
				scale.x = Mathf.SmoothStep(targetScale, startingWidth, z);
				transform.localScale = scale;
				yield return null;
			}
		}
		if ((transform.localScale.x <= startingWidth))
		{
			yield return new WaitForSeconds(0.3f);
			animationFlag = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
