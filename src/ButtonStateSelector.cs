/*
 * Shows a level-select button's medal from saved progress. Awake shows the medal with the off
 * material and enables the button's text and tap collider. Start then reads the PlayerPrefs entry
 * for buttonIndex and either switches the medal to the on material, hides it, or leaves it off.
 */
using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class ButtonStateSelector : MonoBehaviour {
    public int buttonIndex;
    public GameObject buttonTextObject;
    public GameObject buttonTapObject;
    public GameObject medalTrophy;
    public Material medalOnMat;
    public Material medalOffMat;
    public virtual void Awake() {
        medalTrophy.GetComponent<Renderer>().enabled = true;
        medalTrophy.GetComponent<Renderer>().material = medalOffMat;
        buttonTextObject.GetComponent<Renderer>().enabled = true;
        buttonTapObject.GetComponent<Collider>().enabled = true;
    }

    public virtual void Start() {
        checkLevelState(buttonIndex);
    }

    public virtual void checkLevelState(int _btnIndex) {
        // GetInt returns 0 for a missing key, so a never-saved level also reaches the else branch,
        // where HasKey tells it apart and the medal is hidden.
        int medalValue = PlayerPrefs.GetInt(("MedalForLevel_" + _btnIndex.ToString()));
        if (medalValue == 1) {
            medalTrophy.GetComponent<Renderer>().material = medalOnMat;
        } else {
            if (!PlayerPrefs.HasKey(("MedalForLevel_" + _btnIndex))) {
                medalTrophy.GetComponent<Renderer>().enabled = false;
            } else {
                if (medalValue == 0) {
                    medalTrophy.GetComponent<Renderer>().material = medalOffMat;
                }
            }
        }
    }

    public virtual void Main() {
    }
}
