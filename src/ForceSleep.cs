/*
 * Puts the Rigidbody to sleep at start when startSleep is set, which the constructor makes the
 * default.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class ForceSleep : MonoBehaviour
{
	public bool startSleep;
	/// <summary>
	/// Use this for initialization.
	/// </summary>
	public virtual void Start()
	{
		// With startSleep off in the inspector, the body simulates from the first frame.
		if (startSleep)
		{
			GetComponent<Rigidbody>().Sleep();
		}
	}
	
	public ForceSleep()
	{
		startSleep = true;
	}
	public virtual void Main()
	{
	}
}
