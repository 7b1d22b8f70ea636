/*
 * Runs the tutorial hints: a spinning circle, a finger that sweeps out and back with a blinking
 * bomb icon, and a second finger that points when a bomb is present. Update restarts animateFinger
 * whenever animateFlag is set; the coroutine clears the flag on entry and sets it after the return
 * leg, so one loop runs at a time. A touch after four seconds of level time, or a bomb with no
 * touch, hides the circle, arrow, finger and icon once through deactiveAnimation.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialManager: MonoBehaviour
{
	public GameObject arrow;
	public GameObject circle;
	public GameObject finger;
	public GameObject finger2;
	public GameObject bombIcon;
	Vector3 fingerStartPos,fingerEndPos;
	public bool animateFlag = true;

	/// <summary>
	/// Set before the delay in deactiveAnimation, so Update cannot start the hide again while it
	/// waits.
	/// </summary>
	bool deactiveOnce;
	bool showOnceFlag;

	public void Start(){
		fingerStartPos = finger.transform.localPosition;
		fingerEndPos = new Vector3 (-1.37f,0f,-1.31f);

		finger2.GetComponent<Renderer>().enabled = false;
	}

	public void Update () {
		circle.transform.Rotate (0,(Time.deltaTime * 45),0);

		if (animateFlag) {
			StartCoroutine(animateFinger());
		}

		if(Input.touchCount > 0 && Time.timeSinceLevelLoad >= 4f && !deactiveOnce ){
			StartCoroutine(deactiveAnimation(0.2f));
		}
		// A bomb appearing with no touch hides the hints at once and starts the pointing finger.
		if(gameManager.bombInSceneCount >= 1 && Input.touchCount == 0 && !deactiveOnce && !showOnceFlag){
			StartCoroutine(deactiveAnimation(0f));
			StartCoroutine(showPointingFinger());
		}
		// After a touch has already hidden the hints, a bomb still triggers the pointing finger
		// whenever no pointing run is active.
		if (!showOnceFlag && deactiveOnce && gameManager.bombInSceneCount >= 1) {
			StartCoroutine(showPointingFinger());
		}
	}

	public System.Collections.IEnumerator deactiveAnimation(float _delay){
		deactiveOnce = true;
		yield return new WaitForSeconds (_delay);
		arrow.GetComponent<Renderer>().enabled = false;
		circle.GetComponent<Renderer>().enabled = false;
		finger.GetComponent<Renderer>().enabled = false;
		bombIcon.SetActive (false);
	}

	public System.Collections.IEnumerator showPointingFinger(){
		showOnceFlag = true;
		finger2.GetComponent<Renderer>().enabled = true;
		Vector3 startPos = new Vector3 (finger2.transform.localPosition.x,finger2.transform.localPosition.y,finger2.transform.localPosition.z);
		// The target is 0.5 units along +X and -Z from finger2's current spot.
		Vector3 endPos = new Vector3 (finger2.transform.localPosition.x + 0.5f,finger2.transform.localPosition.y,finger2.transform.localPosition.z - 0.5f);
		float t = 0;
		while (t <= 1.0f) {
			// At 2 per second each leg takes about half a second; SmoothStep clamps t, so an
			// overshoot past 1 still lands on the end value.
			t += Time.deltaTime * 2;
			float val = Mathf.SmoothStep (startPos.x, endPos.x, t);

			finger2.transform.localPosition = new Vector3((float)(((double)val)),finger2.transform.localPosition.y,finger2.transform.localPosition.z);

			val = Mathf.SmoothStep (startPos.z, endPos.z, t);

			finger2.transform.localPosition = new Vector3(finger2.transform.localPosition.x,finger2.transform.localPosition.y,(float)(((double)val)));
			yield return null;
		}
		if (finger2.transform.localPosition.x <= endPos.x) {
			float t2 = 0;
			while (t2 <= 1.0f) {
				t2 += Time.deltaTime * 2;
				float val = Mathf.SmoothStep (endPos.x, startPos.x, t2);
				finger2.transform.localPosition = new Vector3((float)(((double)val)),finger2.transform.localPosition.y,finger2.transform.localPosition.z);
				
				val = Mathf.SmoothStep (endPos.z, startPos.z, t2);
				
				finger2.transform.localPosition = new Vector3(finger2.transform.localPosition.x,finger2.transform.localPosition.y,(float)(((double)val)));
				yield return null;
			}

		}
		// Clearing the flag lets Update start another pointing run while bombs remain.
		if(finger2.transform.localPosition.x >= startPos.x){
			showOnceFlag = false;
		}
	
	}
	public System.Collections.IEnumerator animateFinger(){
		animateFlag = false;
		float t = 0;
		while (t <= 1.0f) {
			// The outward sweep takes about 1 / 0.3 = 3.3 seconds; the return, at 1.5, takes about
			// 0.67 seconds.
			t += Time.deltaTime * 0.3f;
			bombIcon.GetComponent<Renderer>().enabled = true;
			float val = Mathf.SmoothStep (fingerStartPos.x, fingerEndPos.x, t);
			
			finger.transform.localPosition = new Vector3((float)(((double)val)),finger.transform.localPosition.y,finger.transform.localPosition.z);
			
			val = Mathf.SmoothStep (fingerStartPos.z, fingerEndPos.z, t);
			
			finger.transform.localPosition = new Vector3(finger.transform.localPosition.x,finger.transform.localPosition.y,(float)(((double)val)));
			yield return null;
		}
		if (finger.transform.localPosition.x <= fingerEndPos.x) {
			float t2 = 0;
			while (t2 <= 1.0f) {
				t2 += Time.deltaTime * 1.5f;
				bombIcon.GetComponent<Renderer>().enabled = false;
				float val = Mathf.SmoothStep (fingerEndPos.x, fingerStartPos.x, t2);
				finger.transform.localPosition = new Vector3((float)(((double)val)),finger.transform.localPosition.y,finger.transform.localPosition.z);
				
				val = Mathf.SmoothStep (fingerEndPos.z, fingerStartPos.z, t2);
				
				finger.transform.localPosition = new Vector3(finger.transform.localPosition.x,finger.transform.localPosition.y,(float)(((double)val)));
				yield return null;
			}
			animateFlag = true;
		}


	}
}
