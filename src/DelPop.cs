/*
 * Removes its own game object 0.3 seconds after Start, sooner than DelExplosion does.
 */
using UnityEngine;
using System.Collections;

public class DelPop : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(DeleteExplosion());
	}

    IEnumerator DeleteExplosion()
	{
		yield return new WaitForSeconds (0.3f);

        Destroy(gameObject);
	}
}
