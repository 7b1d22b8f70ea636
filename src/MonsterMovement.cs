/*
 * Walks the object along x at speed, mirrors it by flipping the sign of localScale.x, and reverses
 * direction each time it enters a trigger tagged dirChanger.
 */
using System;
using UnityEngine;
[Serializable]
public class MonsterMovement : MonoBehaviour
{
	public float speed;

	public int dir;

	private float startingScale;

	public MonsterMovement()
	{
		speed = 1.25f;
		dir = 1;
	}

	public virtual void Start()
	{
		// The original scale is stored once so that each flip is based on the same value and
		// repeated flips don't compound.
		startingScale = transform.localScale.x;
	}

	public virtual void Update()
	{
		// dir = 1 moves toward negative x and keeps the starting scale, while dir = -1 moves
		// toward positive x with x scale negated.
		transform.position = transform.position with
		{
			x = transform.position.x + Time.deltaTime * speed * (float)dir * -1f
		};
		if (dir == -1)
		{
			transform.localScale = transform.localScale with
			{
				x = 0f - startingScale
			};
		}
		else
		{
			transform.localScale = transform.localScale with
			{
				x = startingScale
			};
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "dirChanger")
		{
			dir = -dir;
		}
	}

	public virtual void Main()
	{
	}
}
