/*
 * Explodes a crate once it starts moving. When its Rigidbody speed first exceeds 0.1, Update
 * starts explosionRoutine. After explodeDelay the routine spawns explosionFX, pushes every
 * Rigidbody within _radius, and destroys the crate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TntCrate : MonoBehaviour {
    public float tntPower = 30.0f;
    public float explodeDelay = 0.05f;
    public float _radius = 3.0f;
    public GameObject explosionFX;
    private bool hasExploded = false;
    private Vector3 explosionPos;
    private Collider[] colliders;
    private float drawLineInterval;
    private bool isFixed = true;
    public virtual void Start() {
        drawLineInterval = 2.0f;
    }
    public virtual void Update() {
        if (gameObject.GetComponent<Rigidbody>().velocity.magnitude > 0.1f) {
            // isFixed never returns to true, so a crate that has moved once stays armed even after
            // it stops.
            isFixed = false;
        }
        // The routine sets hasExploded at once, so only one starts; pressing T fires one
        // regardless of state.
        if ((!hasExploded && !isFixed) || Input.GetKeyUp("t")) {
            StartCoroutine(explosionRoutine());
        }
    }

    public virtual IEnumerator explosionRoutine() {
        hasExploded = true;
        yield return new WaitForSeconds(explodeDelay);
        explosionPos = transform.position;
        // The position and overlaps are sampled after the delay, and the crate's own collider is
        // among them.
        colliders = Physics.OverlapSphere(explosionPos, _radius);
        Instantiate(explosionFX, transform.position, transform.rotation);
        {
            var enumerator = ((IEnumerable)(colliders)).GetEnumerator();
            while (enumerator.MoveNext()) {
                var hit = (Collider)(enumerator.Current);
                if (!hit) {
                    continue;
                }
                if (hit.GetComponent<Rigidbody>()) {
                    // Impulse mode applies tntPower at once. The 2.0 upwards modifier adds lift,
                    // and the force falls to zero at _radius.
                    hit.GetComponent<Rigidbody>().AddExplosionForce(tntPower, explosionPos, _radius, 2.0f, ForceMode.Impulse);
                }
                Debug.DrawLine(explosionPos, hit.transform.position, Color.green, drawLineInterval);
            }
        }
        Destroy (gameObject);
    }

    public virtual void Main() {
    }
}
