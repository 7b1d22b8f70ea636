/*
 * A trigger that removes objects tagged "dropable" on entry. It leaves a splash at their position,
 * jittered up to 0.6 along z and turned 180° about y.
 */
using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class WaterLevel : MonoBehaviour {
    public GameObject waterSplash;
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "dropable") {
            Instantiate(waterSplash, other.gameObject.transform.position + new Vector3(0, 0, UnityEngine.Random.Range(-0.6f, 0.6f)), Quaternion.Euler(0, 180, 0));
            Destroy (other.gameObject);
        }
    }

    public virtual void Main() {
    }
}
