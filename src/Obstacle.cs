/*
 * Moves an obstacle down at a speed that starts at 9 and is raised by a coroutine that repeats
 * every 20 seconds. It destroys the obstacle with an explosion when it touches the player or
 * another obstacle, or once it drops below y = -6. Update and timeUp share the speed and time
 * fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    private float speed;
    private float time;
    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    void Awake()
    {
        speed = 9f;
        if(gameObject.tag == "Obstacle")
        {
            transform.rotation = Quaternion.Euler(0, 0, 180f);
        }
        // time stays 0 until the first timeUp tick, so for the first 20 seconds Update leaves
        // speed at 9.
        time = 0f;
    }
    void Start()
    {
        StartCoroutine(timeUp());
    }
    void Update()
    {
        // After the first tick, time is added to speed on every frame, not just once per tick.
        speed = speed+time;
        if (gameObject.tag == "Obstacle")
        {
            transform.Translate(Vector2.up * Time.deltaTime * speed);
        }
        if (gameObject.tag == "Obstacle_2")
        {
            transform.Translate(Vector2.down * Time.deltaTime * speed);
        }
        if (transform.position.y <= -6f)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// The collision and trigger handlers do the same thing, so the obstacle explodes whether its
    /// collider is solid or a trigger.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if(coll.gameObject.tag == "Obstacle")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if(coll.gameObject.tag == "Obstacle_2")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag=="Player")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if(coll.gameObject.tag =="Obstacle")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if(coll.gameObject.tag == "Obstacle_2")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
    IEnumerator timeUp()
    {
        // Each tick adds 1.2 to time, giving 1.2, 2.4 and 3.6 after 20, 40 and 60 seconds, and
        // then it starts itself again.
        yield return new WaitForSeconds(20f);
        time += 1.2f;
        speed = speed + time;
        StartCoroutine(timeUp());
    }
}
