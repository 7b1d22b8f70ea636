/*
 * Shows a lose message when the static canAnimateLoseScreen flag is set or A is pressed, choosing
 * the text by gameManager.destroyedGoodguy. The message slides in from the left, drifts, slides
 * out to the right, and then the current scene reloads. tmpCurrentX is eased through startPos,
 * midPos and endPos alongside the text's position, and its checks gate each later phase and the
 * reload.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using BooStartUnityScriptMonoBehaviour=UnityEngine.MonoBehaviour;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class GameOverText : MonoBehaviour
{
	public GameObject backTrail;
	public GameObject loseText;
	float width;
	float height;
	string[] text;
	float startPos;
	float midPos;
	float endPos;
	[NonSerialized]
	public static bool canAnimateLoseScreen;
	float tmpCurrentX;
	int textIndex;
	public virtual void Start()
	{
		width = 500;
		height = 50;
		textIndex = 0;
		// Update shows index 1 when destroyedGoodguy > 0 and index 0 otherwise.
		text = new string[]{"Oops, You ran out of bombs!", "Oh no! A brainless has slipped!"};
		backTrail.SetActive(false);
		loseText.SetActive(false);
		// This centres a 500-wide box: on a 1920-wide screen, 960 - 250 = 710.
		midPos = ((UnityEngine.Screen.width / 2) - (width / 2));
		tmpCurrentX = startPos;
		Vector3 position = loseText.transform.localPosition;
		// -1200 / 50 = -24, the same x the first slide starts from.
		position.x = startPos / 50;
		loseText.transform.localPosition = position;
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			canAnimateLoseScreen = true;
		}
		if (canAnimateLoseScreen)
		{
			if ((gameManager.destroyedGoodguy > 0))
			{
				textIndex = 1;
				(((TextMesh)loseText.GetComponent(typeof(TextMesh)))).text = text[textIndex];
			}
			else
			{
				textIndex = 0;
				(((TextMesh)loseText.GetComponent(typeof(TextMesh)))).text = text[textIndex];
			}
			StartCoroutine(animateText());
			backTrail.SetActive(true);
			loseText.SetActive(true);
			// Clearing the flag in the same frame starts one animateText per trigger.
			canAnimateLoseScreen = false;
		}
	}
	
	public virtual IEnumerator animateText()
	{
		float t = 0;
		while (t < 1.0f)
		{
			t += UnityEngine.Time.deltaTime * 0.75f;
			tmpCurrentX = Mathf.SmoothStep(startPos, midPos, t);
			Vector3 position = loseText.transform.localPosition;
			position.x = Mathf.SmoothStep(-24f, -0.5f, t);
			loseText.transform.localPosition = position;
			yield return null;
		}
		// SmoothStep returns exactly its end value once t >= 1, so this check and the exact
		// equality checks below all pass after each full loop.
		if (Mathf.Abs(tmpCurrentX - midPos) < 1)
		{
			float j = 0;
			while (j <= 1.0f)
			{
				j += UnityEngine.Time.deltaTime * 0.5f;
				// The drift phase eases at 0.5 per second, so it takes about 2 s.
				tmpCurrentX = Mathf.SmoothStep(midPos, midPos + 50, j);
				Vector3 position = loseText.transform.localPosition;
				position.x = Mathf.SmoothStep(-0.5f, 0.5f, j);
				loseText.transform.localPosition = position;
				yield return null;
			}
		}
		if (tmpCurrentX == (midPos + 50))
		{
			float u = 0;
			while (u <= 1.0f)
			{
				u += UnityEngine.Time.deltaTime;
				tmpCurrentX = Mathf.SmoothStep(midPos + 50, endPos, u);
				Vector3 position = loseText.transform.localPosition;
				position.x = Mathf.SmoothStep(0.5f, 40f, u);
				loseText.transform.localPosition = position;
				yield return null;
			}
		}
		if (tmpCurrentX == endPos)
		{
			backTrail.SetActive(false);
			loseText.SetActive(false);
			// Reloads the current scene by name once the text has left the screen.
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
		}
	}
	
	public GameOverText()
	{
		startPos = -1200;
		endPos = 1600;
	}
	
	static GameOverText()
	{
		canAnimateLoseScreen = false;
	}
	public virtual void Main()
	{
	}
}
