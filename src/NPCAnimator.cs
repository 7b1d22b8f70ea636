/*
 * Moves one background character across the scene and animates it. Start picks the right or left
 * edge (x = 11 or -11) at random, mirrors the object when it starts on the left, and draws a scale
 * factor in [0.5, 1] for X and Z, a speed in [0.5, 2.3] and a wave mode. Update moves it toward
 * the far edge, applies the behaviour tied to its object name, and destroys it once x passes ±12.
 */
using System;
using UnityEngine;

[Serializable]
public class NPCAnimator: MonoBehaviour
{
    private float startPositionX;
    private float startPositionZ;
    private float speed;
    private float scale;
    /// <summary>
    /// True gives a full sine path on Z from startPositionZ - 1 to startPositionZ + 1; false uses
    /// the absolute sine, which bounces between startPositionZ and startPositionZ + 1.
    /// </summary>
    private bool fullSinMove;
    private float randomValue;
    // Tiles in the sprite sheet
    public int tileX;
    public int tileY;

    // Animation frame rate
    public float framesPerSecond = 16;

    // Loop index
    private int index;

    // Size of every tile
    private Vector2 size;

    // Caching
    private float uIndex;
    private float vIndex;

    // Offset for the texture used to animate
    private Vector2 offset = new Vector2();

    public virtual void Start()
    {

        if (UnityEngine.Random.value > 0.5f)
        {
            startPositionX = 11;
        }
        else
        {
            startPositionX = -11;
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        transform.position = new Vector3(startPositionX, transform.position.y, transform.position.z);
        startPositionZ = UnityEngine.Random.Range(0.2f, 4.2f);
        if (UnityEngine.Random.value > 0.5f)
        {
            fullSinMove = true;
        }
        else
        {
            fullSinMove = false;
        }

        scale = UnityEngine.Random.Range(0.5f, 1f);
        transform.localScale = new Vector3(transform.localScale.x * scale, transform.localScale.y, transform.localScale.z);
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z * scale);

        speed = UnityEngine.Random.Range(0.5f, 2.3f);
        randomValue = UnityEngine.Random.Range(0.01f, 5.01f);

    }



    public virtual void Update()
    {
        // The start side fixes the direction for the whole life: from 11 it moves in -X, from -11
        // in +X, at speed units per second.
        if (startPositionX > 0)
        {
            transform.position = new Vector3((transform.position.x - (Time.deltaTime * speed)), transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3((transform.position.x + (Time.deltaTime * speed)), transform.position.y, transform.position.z);
        }

        if (gameObject.name == "NPC-Candy")
        {
            tileX = 6;
            tileY = 3;
            Animate();
        }
        if (gameObject.name == "NPC-Alien")
        {
            transform.Rotate(0, -45 * Time.deltaTime, 0);
        }
        if (gameObject.name == "NPC-Fly")

        {
            tileX = 2;
            tileY = 1;
            Animate();
            if (fullSinMove)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, (Mathf.Sin(Time.time * 2) + startPositionZ));
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, (Mathf.Abs(Mathf.Sin(Time.time * 2)) + startPositionZ));
            }
        }
        if (gameObject.name == "NPC-Crow")
        {
            tileX = 2;
            tileY = 4;
            Animate();
            if (fullSinMove)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, (Mathf.Sin(Time.time * 2) + startPositionZ));
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, (Mathf.Abs(Mathf.Sin(Time.time * 2)) + startPositionZ));
            }
        }
        // The limit is one unit past the spawn edge, so the object is removed after crossing 23
        // units; at speed 2 that takes about 11.5 seconds.
        if (transform.position.x > 12 || transform.position.x < -12)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Animate()
    {

        // Calculate index
        index = (int)(Time.time * framesPerSecond);
        // Repeat when exhausting all frames
        index = index % (tileX * tileY);

        // Size of every tile
        size = new Vector2(1.0f / tileX, 1.0f / tileY);

        // split into horizontal and vertical index
        uIndex = index % tileX;
        // Integer division gives the row before it is stored as a float. Example with a 6 by 3
        // grid at 16 fps and Time.time 1: index 16 % 18 = 16, column 16 % 6 = 4, row 16 / 6 = 2,
        // and the offset is (4/6, 1 - 1/3 - 2/3) = (0.667, 0), the right part of the bottom row.
        vIndex = index / tileX;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);


        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
    }

}
