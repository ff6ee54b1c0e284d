/*
 * Slides a vehicle down to y 3.2, drops Plus objects for a while, then sends it back up and
 * removes it. Wait holds for 3 seconds and then starts TimeCoroutine and Attack. Attack spawns one
 * Plus every 0.4 s at a random x from -2.1 to 2.1 and a y of 6.5. When either running
 * TimeCoroutine ends, EndAttack and EndTime stop the spawns and turn Update's motion upward.
 */
using UnityEngine;
using System.Collections;

public class Ambulance : MonoBehaviour {

	private bool isMove;
	private bool EndTime;
	private bool EndAttack;
	private float Rotate;

	public GameObject Plus;
	public AudioClip ShotSfx;

	private AudioSource source;

	void Awake ()
	{
		isMove = false;
		EndTime = false;
		EndAttack = false;
	}
	// Use this for initialization
	void Start () {

		source = GetComponent<AudioSource> ();
	
		StartCoroutine (Wait ());
	}

	IEnumerator Attack()
	{
		if (!EndAttack) {
			yield return new WaitForSeconds (0.4f);

			Instantiate (Plus, new Vector3 (Random.Range(-2.1f,2.1f),6.5f), Quaternion.identity);
			Missile_Sound ();
			StartCoroutine (Attack ());
		}
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (3);
		StartCoroutine (TimeCoroutine ());
		StartCoroutine (Attack ());

	}
	IEnumerator TimeCoroutine()
	{
		yield return new WaitForSeconds (10);
		EndAttack = true;
		EndTime = true;
	}
	// Update is called once per frame
	void Update () {

		if (!isMove && !EndTime) {
			transform.Translate (Vector2.down * 1 * Time.deltaTime);

		}

		if (EndTime) {
			PlayerPrefs.SetInt ("Outlaw", 0);
			transform.Translate (Vector2.up * 1.5f * Time.deltaTime);
		}


		// On reaching 3.2 the position is clamped and a second 10-second timer starts, so the exit
		// comes 10 s after arrival or 13 s after Start, whichever is earlier.
		if (transform.position.y < 3.2 && !EndTime) {
			isMove = true;
		
			StartCoroutine (TimeCoroutine ());
			transform.localPosition = new Vector2 (transform.localPosition.x, 3.2f);
		}

		if (transform.position.y >= 6.5 && EndTime) {
			EndTime = false;
			isMove = false;
			Destroy (gameObject);
		}

	}

	void Missile_Sound()
	{
		source.PlayOneShot (ShotSfx, 1f);
	}
}
