/*
 * Keeps its sphere collider enabled only for the first half second, and destroys the whole object
 * three seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {
	// Use this for initialization
	void Start () {
        GetComponent<SphereCollider>().enabled = true;
        Destroy(gameObject, 3f);
        StartCoroutine(DisableDamageBox());
	}

    IEnumerator DisableDamageBox()
    {
        yield return new WaitForSeconds(.5f);
        GetComponent<SphereCollider>().enabled = false;
    }
}
