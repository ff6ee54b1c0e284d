/*
 * Removes its own game object 0.8 seconds after Start, so spawned effects clear themselves.
 */
using UnityEngine;
using System.Collections;

public class DelExplosion : MonoBehaviour {


	// Use this for initialization
	void Start () {

        StartCoroutine(DeleteExplosion());
	}

    IEnumerator DeleteExplosion()
	{
		yield return new WaitForSeconds (0.8f);

        Destroy(gameObject);
	}
}
