/*
 * Runs the same cycle as Ambulance: descend, act, rise and remove, but it sprays Water instead of
 * dropping objects. After 3 seconds Wait starts the 10-second timer, Attack and RotateC. Attack
 * spawns Water at WaterPos every 0.15 s along the hose's rotation, and RotateC turns the hose 1.7
 * degrees per step. When a timer ends, spraying and turning stop and Update sends the truck upward
 * until y 6.5.
 */
using UnityEngine;
using System.Collections;

public class FireTruck : MonoBehaviour {

	private bool isMove;
	private bool EndTime;
	private bool StartRotate;
	private bool EndAttack;
	private float Rotate;

	public GameObject Water;

	public Transform WaterPos;

	public Transform Hos_tr;
	public GameObject Hos;

	public AudioClip WaterSfx;

	private AudioSource source;

	void Awake ()
	{
		isMove = false;
		EndTime = false;
		StartRotate = false;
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
			yield return new WaitForSeconds (0.15f);
			
			Instantiate (Water, WaterPos.transform.position, Hos_tr.transform.rotation);
			source.PlayOneShot (WaterSfx, 1f);
			StartCoroutine (Attack ());
		}
	}

	IEnumerator RotateC()
	{
		// Steps at most once per frame, so the hose's turning speed depends on frame rate.
		yield return new WaitForSeconds (0.001f);
		
		if (StartRotate) {
			Rotate += 1.7f;

			Hos.transform.localRotation = Quaternion.Euler (0, 0, Rotate);
			StartCoroutine (RotateC ());
		}
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (3);
		StartCoroutine (TimeCoroutine ());
		StartCoroutine (Attack ());
		StartCoroutine (RotateC ());
		// Set after RotateC starts, which still works because RotateC waits before its first check
		// of StartRotate.
		StartRotate = true;
	}
	IEnumerator TimeCoroutine()
	{
		yield return new WaitForSeconds (10);
		EndAttack = true;
		EndTime = true;
	  	StartRotate = false;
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
		source.PlayOneShot (WaterSfx, 1f);
	}
}
