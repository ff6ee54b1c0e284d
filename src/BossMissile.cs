/*
 * Moves the missile down at 7 units a second and removes it once y reaches -6. Touching a
 * Player-tagged collider as a trigger spawns Explosion_Effect at Explosion_Pos and removes the
 * missile.
 */
using UnityEngine;

public class BossMissile : MonoBehaviour {

    public GameObject Explosion_Effect;
    public Transform Explosion_Pos;

	// Update is called once per frame
	void Update () {

        transform.Translate(Vector2.down * Time.deltaTime * 7f);

        if (transform.position.y <= -6)
        {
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
    }
}
