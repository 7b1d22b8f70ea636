/*
 * Lets the object rest until its rigidbody moves faster than 0.2, then hides childTexture and
 * slides it along x every frame from then on.
 */
using System;
using UnityEngine;
[Serializable]
public class BigMouthScareManager : MonoBehaviour
{
	public GameObject childTexture;

	public float speed;

	private bool wakeFlag;

	public BigMouthScareManager()
	{
		speed = 2f;
	}

	public virtual void Start()
	{
		wakeFlag = false;
	}

	public virtual void Update()
	{
		// wakeFlag latches, so the slide continues even after the body slows back down.
		if (GetComponent<Rigidbody>().velocity.magnitude > 0.2f || wakeFlag)
		{
			wakeFlag = true;
			wakeUp();
		}
	}

	public virtual void wakeUp()
	{
		childTexture.GetComponent<Renderer>().enabled = false;
		// The sign of localScale.x picks the direction, so a mirrored object slides toward
		// negative x.
		transform.position = transform.position with
		{
			x = transform.position.x + Time.deltaTime * speed * Mathf.Sign(transform.localScale.x)
		};
	}

	public virtual void Main()
	{
	}
}
