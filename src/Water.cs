/*
 * Moves the object along its own up axis at 10 units per second. It destroys itself once its world
 * y falls to -6 or lower. On touching anything tagged Player, Obstacle or Obstacle_2, through a
 * collision or a trigger, it spawns Explosion_Effect at Explosion_Pos and destroys itself.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    void Update()
    {
        // Translate uses local axes by default, so a rotated object moves along its own up
        // direction, while the check below uses world y.
        transform.Translate(Vector2.up * Time.deltaTime * 10);

        if(transform.position.y <= -6)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// This handler and OnTriggerEnter2D match the same three tags, so the effect fires whether or
    /// not the contact is a trigger. Destroy is deferred to the end of the frame, but each tag
    /// matches only one branch.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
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
        if (coll.gameObject.tag == "Obstacle_2")
        {
            Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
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
