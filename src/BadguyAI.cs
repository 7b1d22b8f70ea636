/*
 * Removes an enemy once it leaves the playfield or touches water, adding one to
 * gameManager.destroyedEnemy each time and spawning a sound or splash object where it was. Awake
 * can put the rigidbody to sleep so it waits still until something hits it, and Start lowers the
 * sleep threshold.
 */
using System;
using UnityEngine;
[Serializable]
public class BadguyAI : MonoBehaviour
{
	public bool startSleep;

	public GameObject pechSfxObj;

	public GameObject ouchSfxObj;

	public GameObject deathSfxObj;

	public GameObject waterSplash;

	public virtual void Awake()
	{
		if (startSleep)
		{
			GetComponent<Rigidbody>().Sleep();
		}
	}

	public virtual void Start()
	{
		GetComponent<Rigidbody>().sleepThreshold = 0.005f;
	}

	public virtual void Update()
	{
		// Crossing any one limit (z below -6 or x beyond ±10) is enough; for example x = 10.5 at
		// any z removes the enemy.
		if (!(transform.position.z < -6f) && !(transform.position.x > 10f) && !(transform.position.x < -10f))
		{
			return;
		}
		gameManager.destroyedEnemy++;
		UnityEngine.Object.Instantiate(ouchSfxObj, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "waterLevel")
		{
			print("dropped in water");
			gameManager.destroyedEnemy++;
			UnityEngine.Object.Instantiate(waterSplash, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
