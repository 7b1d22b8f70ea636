/*
 * Spins the assigned pivot around the world Y axis every frame at rotateSpeed degrees per second,
 * in the direction picked once in Start from rotateClockwise.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class AutomaticRotator : MonoBehaviour
{
	public bool rotateClockwise;
	public float rotateSpeed;
	public GameObject pivot;
	private float dir;
	/// <summary>
	/// Use this for initialization.
	/// </summary>
	public virtual void Start()
	{
		// The direction is read only here, so changing rotateClockwise later has no effect.
		if (rotateClockwise)
		{
			dir = 1;
		}
		else
		{
			dir = -1;
		}
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	public virtual void Update()
	{
		// Scaling by deltaTime keeps the turn rate steady: at 90 and a 0.02 s frame, the pivot
		// turns 1.8 degrees.
		pivot.transform.Rotate(0f, (Time.deltaTime * rotateSpeed * dir), 0f, Space.World);
	}
	
	public AutomaticRotator()
	{
		rotateClockwise = true;
		rotateSpeed = 90.0f;
	}
	public virtual void Main()
	{
	}
}
