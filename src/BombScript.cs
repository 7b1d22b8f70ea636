/*
 * Lets the player drag a bomb with the mouse, checks that its spot is clear, nudges it to a nearby
 * spot on release, and then blasts nearby rigidbodies. Update moves it while the left button is
 * held and fixes its position on release, through checkFree or placeFree. FixedUpdate tints it by
 * checkFree until it is placed, and it explodes when the static canExploade flag is set. The flags
 * and the radius are static, so all bombs share them, and each bomb's Awake resets them.
 */
using System;
using UnityEngine;
[Serializable]
public class BombScript : MonoBehaviour
{
	[NonSerialized]
	public static bool canExploade;

	[NonSerialized]
	public static float noHitCounter;

	public bool canBombMove;

	[NonSerialized]
	public static float _radius;

	[NonSerialized]
	public static float _power;

	private Vector3 explosionPos;

	private Collider[] colliders;

	private float drawLineInterval;

	private Vector3 _bombPos;

	public bool finalPlacement;

	public GameObject explosionFX;

	public virtual void Awake()
	{
		canExploade = false;
		canBombMove = true;
		_radius = 3f;
		drawLineInterval = 2f;
		noHitCounter = 0f;
		finalPlacement = false;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0) && canBombMove)
		{
			bombMovemnt();
		}
		if (Input.GetKeyUp(KeyCode.B))
		{
			canExploade = true;
		}
		// This runs on the first frame the left button is up, even the very first frame if the
		// button was not held when the bomb appeared, and either branch ends dragging.
		if (!Input.GetMouseButton(0) && !finalPlacement)
		{
			if (checkFree())
			{
				canBombMove = false;
				finalPlacement = true;
			}
			else
			{
				placeFree();
				finalPlacement = true;
			}
		}
	}

	/// <summary>
	/// Tries up to four spots, mirrored by the side of x = 0. For a bomb at x = -2 it tries x = -1,
	/// then x = -1.8 with z raised by 1.2, then x = 0.2, then x = -4.3. The last spot is kept
	/// whether or not it is free.
	/// </summary>
	public virtual void placeFree()
	{
		canBombMove = false;
		if (transform.position.x <= 0f)
		{
			transform.position = transform.position with
			{
				x = transform.position.x + 1f
			};
			if (!checkFree())
			{
				transform.position = transform.position with
				{
					x = transform.position.x - 0.8f
				};
				transform.position = transform.position with
				{
					z = transform.position.z + 1.2f
				};
				if (!checkFree())
				{
					transform.position = transform.position with
					{
						x = transform.position.x + 2f
					};
					if (!checkFree())
					{
						transform.position = transform.position with
						{
							x = transform.position.x - 4.5f
						};
					}
				}
			}
			return;
		}
		// The right side mirrors the left, with steps of -1, +0.8 (with z +1.2), -2 and +4.5.
		transform.position = transform.position with
		{
			x = transform.position.x - 1f
		};
		if (!checkFree())
		{
			transform.position = transform.position with
			{
				x = transform.position.x + 0.8f
			};
			transform.position = transform.position with
			{
				z = transform.position.z + 1.2f
			};
			if (!checkFree())
			{
				transform.position = transform.position with
				{
					x = transform.position.x - 2f
				};
				if (!checkFree())
				{
					transform.position = transform.position with
					{
						x = transform.position.x + 4.5f
					};
				}
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (!finalPlacement)
		{
			// The call is made only for its side effect of tinting the bomb while it is still
			// being placed.
			checkFree();
		}
		// Detonates when the flag is set, by the detonator or by releasing B. The bomb then
		// destroys itself, so this happens only once.
		if (!canExploade)
		{
			return;
		}
		explosionPos = transform.position;
		colliders = Physics.OverlapSphere(explosionPos, _radius);
		UnityEngine.Object.Instantiate(explosionFX, transform.position, transform.rotation);
		if (colliders.Length == 0)
		{
			noHitCounter++;
			print("No Hit");
		}
		int i = 0;
		Collider[] hits = colliders;
		int count = hits.Length;
		while (i < count)
		{
			if (hits[i])
			{
				if (hits[i].GetComponent<Rigidbody>())
				{
					// The impulse is applied at once, and the upwards modifier of 2 lifts the hit
					// bodies as well as pushing them away.
					hits[i].GetComponent<Rigidbody>().AddExplosionForce(_power, explosionPos, _radius, 2f, ForceMode.Impulse);
				}
				// Each green line stays visible in the scene view for drawLineInterval seconds.
				UnityEngine.Debug.DrawLine(explosionPos, hits[i].transform.position, Color.green, drawLineInterval);
			}
			i++;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void bombMovemnt()
	{
		// The cursor is converted to world space and the height is pinned at 1.2.
		_bombPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		_bombPos.y = 1.2f;
		// Past z 3.7 only z is snapped to 5 and x keeps its last value; otherwise the bomb sits
		// 1.3 ahead in z of the cursor point.
		if (Camera.main.ScreenToWorldPoint(Input.mousePosition).z > 3.7f)
		{
			transform.position = transform.position with
			{
				z = 5f
			};
		}
		else
		{
			transform.position = _bombPos + new Vector3(0f, 0f, 1.3f);
		}
	}

	public virtual bool checkFree()
	{
		int result;
		// Any collider within 0.35 of the center counts as blocked, which turns the bomb red and
		// returns false; a clear spot turns it white and returns true.
		if (Physics.CheckSphere(transform.position, 0.35f))
		{
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				r = 1f
			};
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				g = 0f
			};
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				b = 0f
			};
			result = 0;
		}
		else
		{
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				r = 1f
			};
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				g = 1f
			};
			GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color with
			{
				b = 1f
			};
			result = 1;
		}
		return result != 0;
	}

	public virtual void playSfx(AudioClip _sfx)
	{
		GetComponent<AudioSource>().clip = _sfx;
		// Playback starts only when the source is idle, so repeated calls during a sound do not
		// restart it.
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public virtual void Main()
	{
	}
}
