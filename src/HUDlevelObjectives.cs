/*
 * Fills this object's TextMesh once in Start: icon 1 shows the current level number taken from the
 * scene name, and icon 2 shows gameManager.thisLevelBombsForMedal.
 */
using System;
using System.Linq;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class HUDlevelObjectives : MonoBehaviour {
    public int iconIndex = 1;
    public virtual void Start() {
        if (iconIndex == 1) {
            // The substring starts at index 6, just past a six-character prefix such as "level_".
            // Levels below 10 take one digit and others take two, so "level_12" shows "12".
            if (convertToInt(Application.loadedLevelName) < 10) {
                ((TextMesh)GetComponent(typeof(TextMesh))).text = Application.loadedLevelName.ToString().Substring(6, 1);
            } else {
                ((TextMesh)GetComponent(typeof(TextMesh))).text = Application.loadedLevelName.ToString().Substring(6, 2);
            }
        } else {
            if (iconIndex == 2) {
                ((TextMesh)GetComponent(typeof(TextMesh))).text = gameManager.thisLevelBombsForMedal.ToString();
            }
        }
    }

    public virtual int convertToInt(string stringContainingNumber) {
        return Convert.ToInt32(stringContainingNumber.Substring(stringContainingNumber.ToList().FindIndex(c => Char.IsDigit(c))));
    }

    public virtual void Main() {
    }
}
