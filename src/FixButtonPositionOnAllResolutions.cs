/*
 * Shifts this object's x once, at start, by the screen aspect ratio: a ratio in (1.6, 1.67] leaves
 * it in place, wider screens push it away from x = 0, and narrower screens pull it toward x = 0.
 */
using System;
using UnityEngine;
[Serializable]
public class FixButtonPositionOnAllResolutions : MonoBehaviour
{
	private float positionFix;

	private float initialPosition;

	public virtual void Start()
	{
		initialPosition = transform.position.x;
		float width = Screen.width;
		float height = Screen.height;
		float aspect = width / height;
		if (!(aspect > 1.67f) && !(aspect <= 1.6f))
		{
			positionFix = 0f;
		}
		else if (!(aspect <= 1.67f) && !(aspect > 1.78f))
		{
			// For example, 16:9 (about 1.778) gives 0.108 × 3.4 ≈ 0.37, moving x = 2 to about
			// 2.37.
			positionFix = (aspect - 1.67f) * 3.4f;
			if (!(initialPosition < 0f))
			{
				positionFix *= 1;
			}
			else
			{
				positionFix *= -1;
			}
		}
		else if (!(aspect < 1.5f) && !(aspect > 1.6f))
		{
			positionFix = (1.67f - aspect) * 4.9f;
			if (!(initialPosition < 0f))
			{
				positionFix *= -1;
			}
			else
			{
				positionFix *= 1;
			}
		}
		else if (!(aspect < 1.3f) && !(aspect >= 1.5f))
		{
			// For example, 4:3 (1.333) gives about 1.75, moving x = 2 to about 0.25. Ratios below
			// 1.3 or above 1.78 match no branch, so positionFix keeps its default of 0.
			positionFix = (1.67f - aspect) * 5.2f;
			if (!(initialPosition < 0f))
			{
				positionFix *= -1;
			}
			else
			{
				positionFix *= 1;
			}
		}
		transform.position = transform.position with
		{
			x = initialPosition + positionFix
		};
	}

	public virtual void Main()
	{
	}
}
