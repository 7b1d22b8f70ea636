using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a sprite-sheet explosion once, then removes itself.
/// </summary>
[Serializable]
public class NPCExplosion: MonoBehaviour
{
    
    // Tiles in the sprite sheet
    public int tileX;
    public int tileY;

    // Animation frame rate
    public float framesPerSecond = 20;

    // Loop index
    private int index;

    // Size of every tile
    private Vector2 size;

    // Caching
    private float uIndex;
    private float vIndex;

    // Offset for the texture used to animate
    private Vector2 offset = new Vector2();

	/// <summary>
	/// Shows the renderer on start, because destroyWithDelay hides it.
	/// </summary>
	public virtual void  Start (){
    
    GetComponent<Renderer>().enabled = true;
	  
	}

    /// <summary>
    /// The frame comes from global time, so the explosion can begin partway through the sheet
    /// rather than at frame 0.
    /// </summary>
    public virtual void Update()
    {
        // Calculate index
        index = (int)(Time.time * framesPerSecond);
        // Repeat when exhausting all frames
        index = index % (tileX * tileY);

        // Size of every tile
        size = new Vector2(1.0f / tileX, 1.0f / tileY);

        // split into horizontal and vertical index
        uIndex = index % tileX;
        vIndex = index / tileX;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        

        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);

        // The last tile triggers the hide-and-destroy step.
        if (index == (tileX * tileY) - 1)
        {
			StartCoroutine(destroyWithDelay());
        }
    }

	  public virtual IEnumerator destroyWithDelay (){
		  // Hides first so nothing shows during the half-second wait.
		  GetComponent<Renderer>().enabled = false;
		  yield return new WaitForSeconds (0.5f);
		  Destroy (gameObject);
	  }
}
