/*
 * Destroys its GameObject once it drops below z -6 or leaves the x range -10 to 10.
 */
using UnityEngine;

[System.Serializable]
public class OutOfLevelBoundsDestroyer : MonoBehaviour {
    public virtual void Update() {
        if (transform.position.z < -6 || transform.position.x > 10 || transform.position.x < -10) {
            Destroy (gameObject);
        }
    }

    public virtual void Main() {
    }
}
