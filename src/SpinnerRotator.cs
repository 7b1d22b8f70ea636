using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class SpinnerRotator : MonoBehaviour
{
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	public virtual void Update()
	{
		// 20 degrees per second about local Y, a full turn every 18 seconds.
		transform.Rotate(0f, (20 * UnityEngine.Time.deltaTime), 0f);
	}
	
	public virtual void Main()
	{
	}
}
