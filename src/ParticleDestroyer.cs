/*
 * Destroys its game object destroyTime seconds after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleDestroyer: MonoBehaviour
{
		public int destroyTime = 5;

	public virtual void Start () {

		Destroy (gameObject, destroyTime);

	}
}
