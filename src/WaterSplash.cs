/*
 * Animates a splash by stepping the texture offset across a tileX × tileY sprite sheet each frame.
 * After the last cell it hides and then destroys the object.
 */
using Boo.Lang;
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterSplash : MonoBehaviour {
    public int tileX = 6;
    public int tileY = 2;
    public float framesPerSecond = 12;
    private float randomValue;
    private int index;
    private Vector2 size;
    private float uIndex;
    private float vIndex;
    private Vector2 offset;
    public virtual void Start() {
        transform.rotation = Quaternion.Euler(0, 180, 0);
        GetComponent<Renderer>().enabled = true;
        // A random phase starts each splash on a random cell, so splashes spawned together stay
        // out of step.
        randomValue = UnityEngine.Random.Range(0.01f, 5.01f);
    }

    public virtual void Update() {
        index = (int)((Time.time + randomValue) * framesPerSecond);
        index = index % (tileX * tileY);
        size = new Vector2(1.0f / tileX, 1.0f / tileY);
        uIndex = index % tileX;
        vIndex = index / tileX;
        // Rows count from the top: in the default 6 × 2 grid, index 8 is column 2, row 1, giving
        // offset (0.333, 0), while row 0 sits at v 0.5.
        offset = new Vector2(uIndex * (size.x), (1.0f - size.y) - vIndex * size.y);
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
        if (index == ((tileX * tileY) - 1)) {
            StartCoroutine(destroyWithDelay());
        }
    }

    public virtual IEnumerator destroyWithDelay() {
        GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        Destroy (gameObject);
    }

    public virtual void Main() {
    }
}
