/*
 * Every frame, places this object at targetToFollow's position plus offset, copying only the
 * position and not rotation or scale.
 */
using System;
using UnityEngine;
[Serializable]
public class FollowParent : MonoBehaviour
{
	public GameObject targetToFollow;

	public Vector3 offset;

	public FollowParent()
	{
		offset = new Vector3(0f, 0f, 0f);
	}

	public virtual void Update()
	{
		transform.position = targetToFollow.transform.position + offset;
	}

	public virtual void Main()
	{
	}
}
