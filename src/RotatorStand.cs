/*
 * Puts the Rigidbody to sleep once at start, so it rests until something wakes it.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class RotatorStand : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Rigidbody>().Sleep();
	}
	
	public virtual void Main()
	{
	}
}
