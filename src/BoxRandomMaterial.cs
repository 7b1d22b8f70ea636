/*
 * Gives each box a random material from boxMaterials when it wakes.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class BoxRandomMaterial : MonoBehaviour
{
	public Material[] boxMaterials;
	public virtual void  Awake()
	{
		// The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
		// be picked.
		GetComponent<Renderer>().material = boxMaterials[UnityEngine.Random.Range(0, boxMaterials.Length)];
	}
	
	public virtual void Main()
	{
	}
}
