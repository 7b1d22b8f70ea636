/*
 * On wake, sets the plane's material to fully opaque and lifts the plane to y = 20. It then fades
 * the alpha out and destroys the plane once the alpha reaches zero.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class StartFaderPlane : MonoBehaviour
{
	public virtual void Awake()
	{
		Color color = GetComponent<Renderer>().material.color;
		color.a = 1.0f;
		GetComponent<Renderer>().material.color = color;
		Vector3 position = transform.position;
		position.y = 20f;
		transform.position = position;
	}
	
	public virtual void Update()
	{
		if (GetComponent<Renderer>().material.color.a > 0)
		{
			// Alpha drops by 0.9 per second, so the fade lasts about 1.1 s. The last step can go
			// slightly below zero, which the check below still catches.
			float alpha = GetComponent<Renderer>().material.color.a - UnityEngine.Time.deltaTime * 0.9f;
			Color color = GetComponent<Renderer>().material.color;
			color.a = alpha;
			GetComponent<Renderer>().material.color = color;
		}
		if (GetComponent<Renderer>().material.color.a <= 0)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
