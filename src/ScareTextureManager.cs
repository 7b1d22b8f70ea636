/*
 * Swaps the main texture by rigidbody speed: element 1 above 0.22 and element 0 below 0.005.
 * Between the two the texture is left unchanged, so attitudeTextures needs at least two entries.
 */
using System;
using UnityEngine;
[Serializable]
public class ScareTextureManager : MonoBehaviour
{
	public Texture2D[] attitudeTextures;

	public virtual void Update()
	{
		if (GetComponent<Rigidbody>().velocity.magnitude > 0.22f)
		{
			GetComponent<Renderer>().material.mainTexture = attitudeTextures[1];
		}
		else if (GetComponent<Rigidbody>().velocity.magnitude < 0.005f)
		{
			GetComponent<Renderer>().material.mainTexture = attitudeTextures[0];
		}
	}

	public virtual void Main()
	{
	}
}
