/*
 * Scrolls a row of level panels sideways by mouse or touch drag and snaps it to a panel on
 * release. Each frame, Update moves x by the drag delta that LateUpdate measured through
 * calculateMouseDelta, places the bulb and title for the panel at x, then clamps x between -54 and
 * 0. A release at a non-whole x locks dragging, sets the static sliding flag that
 * WorldSelectionButtons reads, and starts slideToSafePos. slideToSafePos eases x to a target, then
 * calls checkPlacement to unlock. Panels sit every 9 units, so x 0, -9 … -54 map to bulbPositions
 * indexes 0 to 6.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MainMover : MonoBehaviour
{
	public float scrollSpeedModifier;
	/// <summary>
	/// Holds the pixel delta used for the last drag step; a finished slide zeroes it.
	/// </summary>
	private float touchDeltaPosition;
	/// <summary>
	/// Goes false when a release starts a slide and true again in checkPlacement; while false,
	/// slideManager ignores dragging.
	/// </summary>
	private bool canSlide;
	/// <summary>
	/// Static so WorldSelectionButtons can ignore taps while the row snaps; it is true from the
	/// release that starts a slide until checkPlacement.
	/// </summary>
	[NonSerialized]
	public static bool sliding;
	private float deltaSlide;
	/// <summary>
	/// The x of the panel the row last rested on; the drag distance on release is measured from it,
	/// and it decides the slide direction.
	/// </summary>
	private float previousX;
	/// <summary>
	/// Extra whole units past the release point, set on each release that starts a slide.
	/// </summary>
	private int jumpOffset;
	/// <summary>
	/// Sets how fast slideToSafePos moves its progress from 0 to 1 per second, so 3 finishes a
	/// slide in about a third of a second.
	/// </summary>
	private float slideSpeed;
	public GameObject bulb;
	public GameObject levelTitle;
	/// <summary>
	/// The bulb's world x for each panel; it needs seven entries, indexed 0 to 6, for panels at x 0
	/// to -54.
	/// </summary>
	public float[] bulbPositions;
	/// <summary>
	/// Pointer movement in pixels between the last two held frames, measured in LateUpdate and read
	/// by the next Update.
	/// </summary>
	private Vector3 mouseDelta;
	private Vector3 mouseLastPos;
	public MainMover()
	{
		scrollSpeedModifier = 0.5F;
		slideSpeed = 3F;
		mouseDelta = Vector3.zero;
		mouseLastPos = Vector3.zero;
	}
	/// <summary>
	/// Puts the row at the first panel and records it as previousX, so the first drag is measured
	/// from 0.
	/// </summary>
	public virtual void Awake()
	{
		float val = 0;
		Vector3 v = transform.position;
		v.x = val;
		transform.position = v;
		canSlide = true;
		sliding = false;
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on while this scene runs.
		Screen.sleepTimeout = -1;
		previousX = transform.position.x;
		jumpOffset = 2;
	}
	public virtual void Update()
	{
		// Both calls run before the clamp below, so a drag step past either end is pulled back in
		// the same frame.
		slideManager();
		updateBulbPosition();
		// For example, a drag to 1.3 is set back to 0.
		if (transform.position.x > 0)
		{
			int val = 0;
			Vector3 v = transform.position;
			v.x = val;
			transform.position = v;
		}
		else
		{
		}
		if (transform.position.x < -54)
		{
			int val = -54;
			Vector3 v = transform.position;
			v.x = val;
			transform.position = v;
		}
		else
		{
		}
	}
	/// <summary>
	/// Runs after Update, so slideManager always works with the delta from the previous frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		calculateMouseDelta();
	}
	public virtual void calculateMouseDelta()
	{
		// On the press frame only the start point is taken and mouseDelta keeps its old value;
		// later held frames update it.
		if (Input.GetMouseButtonDown(0))
		{
			mouseLastPos = Input.mousePosition;
		}
		else
		{
			if (Input.GetMouseButton(0))
			{
				mouseDelta = Input.mousePosition - mouseLastPos;
				mouseLastPos = Input.mousePosition;
			}
			else
			{
			}
		}
	}
	/// <summary>
	/// x is matched exactly against panel positions, so the bulb and title change only when x rests
	/// on a multiple of 9; between panels they keep their last values.
	/// </summary>
	public virtual void updateBulbPosition()
	{
		float myPos = transform.position.x;
		if (myPos == 0)
		{
			float val = bulbPositions[0];
			Vector3 v = bulb.transform.position;
			v.x = val;
			bulb.transform.position = v;
			((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 1";
		}
		else
		{
			if (myPos == -9)
			{
				float val = bulbPositions[1];
				Vector3 v = bulb.transform.position;
				v.x = val;
				bulb.transform.position = v;
				((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 2";
			}
			else
			{
				if (myPos == -18)
				{
					float val = bulbPositions[2];
					Vector3 v = bulb.transform.position;
					v.x = val;
					bulb.transform.position = v;
					((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 3";
				}
				else
				{
					if (myPos == -27)
					{
						float val = bulbPositions[3];
						Vector3 v = bulb.transform.position;
						v.x = val;
						bulb.transform.position = v;
						((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 4";
					}
					else
					{
						if (myPos == -36)
						{
							float val = bulbPositions[4];
							Vector3 v = bulb.transform.position;
							v.x = val;
							bulb.transform.position = v;
							((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 5";
						}
						else
						{
							if (myPos == -45)
							{
								float val = bulbPositions[5];
								Vector3 v = bulb.transform.position;
								v.x = val;
								bulb.transform.position = v;
								((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Level 6";
							}
							else
							{
								if (myPos == -54)
								{
									float val = bulbPositions[6];
									Vector3 v = bulb.transform.position;
									v.x = val;
									bulb.transform.position = v;
									((TextMesh)levelTitle.GetComponent(typeof(TextMesh))).text = "Coming Soon...";
								}
								else
								{
								}
							}
						}
					}
				}
			}
		}
	}
	public virtual void slideManager()
	{
		if (Input.GetMouseButton(0) && canSlide)
		{
			// Deltas under 5 pixels either way form a dead zone, so a tap or a small jitter does
			// not move the row.
			if (mouseDelta.x >= 5 || !(mouseDelta.x > -5))
			{
				touchDeltaPosition = mouseDelta.x;
				// Example: a 20-pixel delta with modifier 0.5 and a 0.02 s frame moves x by 0.2
				// units.
				float val = transform.position.x + touchDeltaPosition * scrollSpeedModifier * Time.deltaTime;
				Vector3 v = transform.position;
				v.x = val;
				transform.position = v;
			}
			else
			{
			}
		}
		else
		{
		}
		if (Input.GetMouseButtonUp(0))
		{
			// A release at a whole x starts no slide, and that includes a whole x that is not a
			// panel, such as -3; the sliding check stops a second slide from starting while one
			// runs.
			if (transform.position.x != Mathf.Ceil(transform.position.x) && !sliding)
			{
				canSlide = false;
				sliding = true;
				// The jump is chosen so the target lands near the next multiple of 9: a drag of
				// 0.5 from previousX gets 8 more units, a drag of 8.5 gets 0, and the pattern
				// repeats every 9 units.
				if (Mathf.Abs(transform.position.x - previousX) > 0 && Mathf.Abs(transform.position.x - previousX) <= 1)
				{
					jumpOffset = 8;
				}
				else
				{
					if (Mathf.Abs(transform.position.x - previousX) > 1 && Mathf.Abs(transform.position.x - previousX) <= 2)
					{
						jumpOffset = 7;
					}
					else
					{
						if (Mathf.Abs(transform.position.x - previousX) > 2 && Mathf.Abs(transform.position.x - previousX) <= 3)
						{
							jumpOffset = 6;
						}
						else
						{
							if (Mathf.Abs(transform.position.x - previousX) > 3 && Mathf.Abs(transform.position.x - previousX) <= 4)
							{
								jumpOffset = 5;
							}
							else
							{
								if (Mathf.Abs(transform.position.x - previousX) > 4 && Mathf.Abs(transform.position.x - previousX) <= 5)
								{
									jumpOffset = 4;
								}
								else
								{
									if (Mathf.Abs(transform.position.x - previousX) > 5 && Mathf.Abs(transform.position.x - previousX) <= 6)
									{
										jumpOffset = 3;
									}
									else
									{
										if (Mathf.Abs(transform.position.x - previousX) > 6 && Mathf.Abs(transform.position.x - previousX) <= 7)
										{
											jumpOffset = 2;
										}
										else
										{
											if (Mathf.Abs(transform.position.x - previousX) > 7 && Mathf.Abs(transform.position.x - previousX) <= 8)
											{
												jumpOffset = 1;
											}
											else
											{
												if (Mathf.Abs(transform.position.x - previousX) > 8 && Mathf.Abs(transform.position.x - previousX) <= 9)
												{
													jumpOffset = 0;
												}
												else
												{
													if (Mathf.Abs(transform.position.x - previousX) > 9 && Mathf.Abs(transform.position.x - previousX) <= 10)
													{
														jumpOffset = 8;
													}
													else
													{
														if (Mathf.Abs(transform.position.x - previousX) > 10 && Mathf.Abs(transform.position.x - previousX) <= 11)
														{
															jumpOffset = 7;
														}
														else
														{
															if (Mathf.Abs(transform.position.x - previousX) > 11 && Mathf.Abs(transform.position.x - previousX) <= 12)
															{
																jumpOffset = 6;
															}
															else
															{
																if (Mathf.Abs(transform.position.x - previousX) > 12 && Mathf.Abs(transform.position.x - previousX) <= 13)
																{
																	jumpOffset = 5;
																}
																else
																{
																	if (Mathf.Abs(transform.position.x - previousX) > 13 && Mathf.Abs(transform.position.x - previousX) <= 14)
																	{
																		jumpOffset = 4;
																	}
																	else
																	{
																		if (Mathf.Abs(transform.position.x - previousX) > 14 && Mathf.Abs(transform.position.x - previousX) <= 15)
																		{
																			jumpOffset = 3;
																		}
																		else
																		{
																			if (Mathf.Abs(transform.position.x - previousX) > 15 && Mathf.Abs(transform.position.x - previousX) <= 16)
																			{
																				jumpOffset = 2;
																			}
																			else
																			{
																				if (Mathf.Abs(transform.position.x - previousX) > 16 && Mathf.Abs(transform.position.x - previousX) <= 17)
																				{
																					jumpOffset = 1;
																				}
																				else
																				{
																					if (Mathf.Abs(transform.position.x - previousX) > 17 && Mathf.Abs(transform.position.x - previousX) <= 18)
																					{
																						jumpOffset = 0;
																					}
																					else
																					{
																						// Covers distances past 18 with the same 9-unit
																						// pattern: 20.5 gives ceil 21, (21 - 1) % 9 = 2, so
																						// the offset is 6. A distance of exactly 0 also
																						// lands here, where -1 % 9 is -1 in C#, giving 9.
																						jumpOffset = 8 - ((int)Mathf.Ceil(Mathf.Abs(transform.position.x - previousX)) - 1) % 9;
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// A left drag passes dir 1, which gives a floor target further left; a right drag
				// passes -1 for a ceil target. Example: previousX 0 and a release at -2.5 give
				// offset 6 and target floor(-8.5) = -9.
				if (transform.position.x < previousX)
				{
					StartCoroutine(slideToSafePos(transform.position.x, 1, jumpOffset));
				}
				else
				{
					StartCoroutine(slideToSafePos(transform.position.x, -1, jumpOffset));
				}
			}
			else
			{
			}
		}
		else
		{
		}
	}
	/// <summary>
	/// Each frame t grows by deltaTime * slideSpeed. SmoothStep clamps t at 1, so the last step
	/// puts x exactly on the target.
	/// </summary>
	public virtual IEnumerator slideToSafePos(float _myPos, int _dir, int _jumpOffset)
	{
		float t = 0;
		if (_dir == -1)
		{
			while (t <= 1F)
			{
				t += Time.deltaTime * slideSpeed;
				// Right-drag example: previousX -9 and a release at -7.3 give distance 1.7, offset
				// 7, and target ceil(-0.3) = 0.
				float newX = Mathf.SmoothStep(_myPos, Mathf.Ceil(_myPos + _jumpOffset), t);
				Vector3 pos = transform.position;
				pos.x = newX;
				transform.position = pos;
				// Yielding null resumes after the next Update, so Update's clamp is applied
				// between steps.
				yield return null;
			}
			// Only a finished slide records previousX and clears the lock; without checkPlacement,
			// canSlide would stay false and dragging would stop working. Update keeps x within 0
			// and -54, so the target is compared within those ends.
			if (transform.position.x == Mathf.Clamp(Mathf.Ceil(_myPos + _jumpOffset), -54, 0))
			{
				touchDeltaPosition = 0;
				previousX = transform.position.x;
				checkPlacement(transform.position.x);
				yield break;
			}
			else
			{
			}
		}
		else
		{
			while (t <= 1F)
			{
				t += Time.deltaTime * slideSpeed;
				float newX = Mathf.SmoothStep(_myPos, Mathf.Floor(_myPos - _jumpOffset), t);
				Vector3 pos = transform.position;
				pos.x = newX;
				transform.position = pos;
				yield return null;
			}
			if (transform.position.x == Mathf.Clamp(Mathf.Floor(_myPos - _jumpOffset), -54, 0))
			{
				touchDeltaPosition = 0;
				previousX = transform.position.x;
				checkPlacement(transform.position.x);
				yield break;
			}
			else
			{
			}
		}
	}
	/// <summary>
	/// Runs only after a finished slide. A panel x is kept; other x values are moved by the rule
	/// below before dragging is unlocked.
	/// </summary>
	public virtual void checkPlacement(float _pos)
	{
		// With whole values, (x - 9) % 9 is 0 exactly when x is a multiple of 9; for example, -27
		// gives -36 % 9 = 0.
		if ((transform.position.x - 9) % 9 == 0)
		{
			canSlide = true;
			sliding = false;
		}
		else
		{
			int val = default(int);
			// An x one unit left of a panel is moved onto it, for example -10 becomes -9; any
			// other x falls back to val 0.
			if ((transform.position.x + 1) % 9 == 0)
			{
				val = (int)(transform.position.x + 1);
			}
			else
			{
				if (transform.position.x % 9 == 0)
				{
					val = (int)(transform.position.x + 1);
				}
				else
				{
				}
			}
			float newX = val;
			Vector3 pos = transform.position;
			pos.x = newX;
			transform.position = pos;
			canSlide = true;
			sliding = false;
		}
		// calculateMouseDelta leaves mouseDelta unchanged on a press frame. Zeroing it here stops
		// the finished drag's last delta from moving x when the next press begins.
		mouseDelta = Vector3.zero;
		mouseLastPos = Vector3.zero;
	}
	public virtual void Main()
	{
	}
}
