/*
 * Moves an oncoming car down the screen and explodes it on contact. Awake turns cars tagged
 * Coin_Car or Coin_Car_2 upside down, so moving along their local up carries them downward. Update
 * advances only those tagged cars, by speed, and removes any car below y -6. Contact with the
 * player, an obstacle or another such car spawns Explosion_Effect at Explosion_Pos and removes the
 * car.
 */
using UnityEngine;
using System.Collections;

public class CoinCar : MonoBehaviour {

	private float speed;

    private float BoosterSpeed = 15;

    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    private float time;

    // Use this for initialization
    void Awake () {
		speed = 9f;

        if (gameObject.tag == "Coin_Car")
        {
            transform.rotation = Quaternion.Euler(0, 180, 180);

        }
        if (gameObject.tag == "Coin_Car_2")
        {

            transform.rotation = Quaternion.Euler(0, 180, 180);

        }

        time = 0;

    }
    void Start()
    {
        StartCoroutine(timeUp());
    }
	
	// Update is called once per frame
	void Update () {

        // time counts the 20-second intervals since Start, and speed adds it every frame. For the
        // first 20 s speed stays 9; after that it grows by 1 each frame, and after 40 s by 2 each
        // frame, so the rise depends on frame rate.
        speed = speed + time;

        
		
		if (gameObject.tag == "Coin_Car")
		{
			transform.Translate (Vector2.up * Time.deltaTime * speed);
			
		}
		if (gameObject.tag == "Coin_Car_2")
		{
			transform.Translate (Vector2.up * Time.deltaTime * speed);
		}

		if (transform.position.y <= -6) {
			Destroy (gameObject);

		}
	}
	/// <summary>
	/// The same five tags are handled again in OnTriggerEnter2D, so the car explodes whether the
	/// other collider is solid or a trigger.
	/// </summary>
	void OnCollisionEnter2D (Collision2D coll)
	{

		if (coll.gameObject.tag == "Player")
		{
			
			Instantiate(Explosion_Effect, Explosion_Pos.position,  Quaternion.identity);
			Destroy(gameObject);
		}
		
		if (coll.gameObject.tag == "Obstacle")
		{
			
			Instantiate(Explosion_Effect, Explosion_Pos.position,  Quaternion.identity);
			Destroy(gameObject);	
		}
		
		if (coll.gameObject.tag == "Obstacle_2")
		{
			
			Instantiate(Explosion_Effect, Explosion_Pos.position,  Quaternion.identity);
			Destroy(gameObject);
			
			
		}
		
		if (coll.gameObject.tag == "Coin_Car")
		{
			
			Instantiate(Explosion_Effect, Explosion_Pos.position,  Quaternion.identity);
			Destroy(gameObject);
			
		}
		
		if (coll.gameObject.tag == "Coin_Car_2")
		{
			
			Instantiate(Explosion_Effect, Explosion_Pos.position,  Quaternion.identity);
			Destroy(gameObject);
			
			
		}

	}
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {

            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (coll.gameObject.tag == "Obstacle")
        {

            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (coll.gameObject.tag == "Obstacle_2")
        {

            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);


        }

        if (coll.gameObject.tag == "Coin_Car")
        {

            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);

        }

        if (coll.gameObject.tag == "Coin_Car_2")
        {

            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);


        }
    }

    /// <summary>
    /// Restarts itself after each increment, so the count keeps rising until the object is
    /// destroyed.
    /// </summary>
    IEnumerator timeUp()
    {
        yield return new WaitForSeconds(20);

        time++;
        StartCoroutine(timeUp());
    }
}
