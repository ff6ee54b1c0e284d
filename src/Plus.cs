/*
 * Behaviour for hazard objects selected by tag: Obstacle-tagged objects spin in place, while
 * Plus-tagged objects fall at 7 units per second and blow up on contact with the player or another
 * obstacle. The collision and trigger handlers hold the same checks, so a Plus object reacts
 * whether or not its collider is a trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plus : MonoBehaviour
{
    float Rotate;

    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

    // Start is called before the first frame update
    void Start()
    {
        Rotate = 0f;
        if (gameObject.tag == "Obstacle")
        {
            StartCoroutine("RotateC");
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.tag == "Plus")
        {
            transform.Translate(Vector2.down * Time.deltaTime * 7);
        }
    }

    /// <summary>
    /// Each run waits at least one frame, since a wait shorter than a frame still ends on a later
    /// frame, so the object turns about 3 degrees per frame, for example 180 degrees a second at 60
    /// frames per second.
    /// </summary>
    IEnumerator RotateC()
    {
        yield return new WaitForSeconds(0.001f);
        Rotate += 3f;
        transform.localRotation = Quaternion.Euler(0f, 0f, Rotate);
        StartCoroutine("RotateC");
    }

    /// <summary>
    /// An Obstacle-tagged object running this does nothing here; only Plus objects spawn the effect
    /// and are removed.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (coll.gameObject.tag == "Obstacle")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (coll.gameObject.tag == "Obstacle_2")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (coll.gameObject.tag == "Obstacle")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (coll.gameObject.tag == "Obstacle_2")
        {
            if (gameObject.tag == "Plus")
            {
                Instantiate(Explosion_Effect, Explosion_Pos.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }
}
