/*
 * Drives the level-select screen. A released left click is raycast, and a hit on an object whose
 * name contains "__button_" plays the click sound and enlarges that button. After 0.4 seconds it
 * loads "level_" plus the number in the button's name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelButtonManager : MonoBehaviour {
    public AudioClip clickSfx;
    public virtual void Update() {
        // A new coroutine starts every frame, but it finishes at once unless the mouse button was
        // released that frame.
        StartCoroutine(tapManager());
    }

    public virtual IEnumerator tapManager() {
        if (Input.GetMouseButtonUp(0)) {
            RaycastHit hitInfo;
            hitInfo = new RaycastHit ();
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo)) {
                string objectHitName = hitInfo.transform.gameObject.name;
                if (objectHitName.Contains("__button_")) {
                    playSfx(clickSfx);
                    makeButtonBigger(hitInfo.transform.gameObject);
                    // The pause uses scaled time and lets the click and enlarged button show
                    // before the load; "__button_7", for example, loads "level_7".
                    yield return new WaitForSeconds(0.4f);
                    Application.LoadLevel(("level_" + convertToInt(objectHitName)));
                }
            }
        }
    }

    public virtual int convertToInt(string stringContainingNumber) {
        return Convert.ToInt32(stringContainingNumber.Substring(stringContainingNumber.ToList().FindIndex(c => Char.IsDigit(c))));
    }

    public virtual void makeButtonBigger(GameObject _objectHit) {
        Vector3 scale = _objectHit.transform.localScale;
        scale.x = scale.x + 0.4f;
        scale.z = scale.z + 0.4f;
        _objectHit.transform.localScale = scale;
    }

    public virtual void playSfx(AudioClip _sfx) {
        GetComponent<AudioSource>().clip = _sfx;
        if (!GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual void Main() {
    }
}
