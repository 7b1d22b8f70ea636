using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class AnimatedAtlasWithDelay : MonoBehaviour
{
	/** The tile count for the X axis of the atlas grid. */
	public int uvAnimationTileX;
	/** The tile count for the Y axis of the atlas grid. */
	public int uvAnimationTileY;
	/** The amount of frames per second to animate at. */
	public int framesPerSecond;
	
	// Internal variables //
	private float animationCycleDelay;
	private bool doAnimCycle;
	private int totalTiles;
	private int index;
	private Vector2 size;
	private float uIndex;
	private float vIndex;
	private Vector2 offset;
	/// <summary>
	/// Use this for initialization.
	/// </summary>
	public virtual void Start()
	{
		// Integer Range excludes the maximum, so the pause is a whole 2, 3, 4 or 5 seconds.
		animationCycleDelay = UnityEngine.Random.Range(2, 6);
		totalTiles = uvAnimationTileX * uvAnimationTileY;
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	public virtual void Update()
	{
		if ( doAnimCycle )
			animate();
	}
	
	/// <summary>
	/// Animates the main texture.
	/// </summary>
	public virtual void animate()
	{
		// Frame index comes from absolute game time, so after a pause the cycle resumes wherever
		// Time.time lands, not at tile 0. At 10 fps with a 4x2 atlas, 3.25 s gives 32 % 8 = 0.
		index = (int)(UnityEngine.Time.time * framesPerSecond);
		index %= (uvAnimationTileX * uvAnimationTileY);
		
		size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		uIndex = index % uvAnimationTileX;
		vIndex = index / uvAnimationTileX;
		
		// Rows count from the top while texture v grows upward, hence the flip. For 4x2, index 5
		// gives u 1, v 1 and offset (0.25, 0).
		offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
		
		// On the last tile, show the first tile, stop and wait the random pause.
		if ( index >= (totalTiles - 1) )
		{
			GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, 1 - size.y));
			doAnimCycle = false;
			StartCoroutine(reactiveAnim());
		}
	}
	
	public AnimatedAtlasWithDelay()
	{
		float a = 10.0f;
		framesPerSecond = (int)a;
		doAnimCycle = true;
	}
	
	public virtual IEnumerator reactiveAnim()
	{
		yield return new WaitForSeconds(animationCycleDelay);
		doAnimCycle = true;
	}
	public virtual void Main()
	{
	}
}
