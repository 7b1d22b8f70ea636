/*
 * Pushes an enemy along +Z with a constant force every physics step, and destroys it once it
 * leaves the play area, counting it in gameManager.destroyedEnemy.
 */
using UnityEngine;
using System;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class BadGuy_Gas : MonoBehaviour
{
	public float gasPower;
	public virtual void Update()
	{
		// The bounds are |z| > 6 or |x| > 10 in world space.
		if ((transform.position.z > 6) || (transform.position.z < -6) || (transform.position.x > 10) || (transform.position.x < -10))
		{
			gameManager.destroyedEnemy++;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void FixedUpdate()
	{
		GetComponent<Rigidbody>().AddForce(0f, 0f, gasPower, ForceMode.Force);
	}
	
	public BadGuy_Gas()
	{
		gasPower = 5f;
	}
	public virtual void Main()
	{
	}
}
