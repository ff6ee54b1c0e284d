/*
 * Drives one falling projectile: it picks a random speed, moves downward every frame, plays its
 * firing sound once, and when it touches the player or either obstacle tag it spawns an explosion
 * and removes itself. It also removes itself once it passes below y = -6.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
    private float speed;
    private float BoosterSpeed = 15f;

    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    AudioSource source;
    public AudioClip MissileFireSfx;

    void Awake()
    {
        // The speed is between 10 and 13 units per second and stays fixed for this projectile's
        // life.
        speed = Random.Range(10f,13f);
        if (gameObject.tag == "Obstacle") {
            // A 180 degree turn about z makes the local-space Translate(up) in Update move the
            // object down in world space.
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
    }
    void Start()
    {
        // An AudioSource must be on the same object, and the fire sound plays once at full volume.
        source = GetComponent<AudioSource>();
        source.PlayOneShot(MissileFireSfx, 1f);
    }

    void Update()
    {
        if (gameObject.tag == "Obstacle")
        {
            transform.Translate(Vector2.up * Time.deltaTime * speed);
        }
        if (gameObject.tag == "Obstacle_2")
        {
            // Obstacle_2 objects are not rotated, so they move down directly, and both tags fall
            // the same way.
            transform.Translate(Vector2.down * Time.deltaTime * speed);
        }
        if (transform.position.y <= -6f)
        {
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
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
    }
}
