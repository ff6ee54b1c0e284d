/*
 * A falling pickup that drops at a fixed rate and sways by pushing itself toward x = 0 each frame.
 * The push direction is kept in the PlayerPrefs key "FuelMove", so every instance reads and writes
 * the same value. It destroys itself below y = -6 or when it touches the Player, spawning a
 * particle there.
 */
using UnityEngine;

public class Fuel : MonoBehaviour
{

    private Rigidbody2D rig;
    public GameObject Pop_Effect;
    public Transform Pop_Position;

    private float speed = 0.1f;
    private float DownSpeed = 1f; //내려오는 속도

    private void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        //좌우로 흔들리면서 내려온다
        if(PlayerPrefs.GetInt("FuelMove") == 1) //0으로 오른쪽 1로 왼쪽
        {
            // Impulses are added every frame, so velocity builds up and the object overshoots
            // zero, which gives the swaying.
            rig.AddForce(Vector2.left * speed, ForceMode2D.Impulse);
        }
        if(PlayerPrefs.GetInt("FuelMove") == 0)
        {
            rig.AddForce(Vector2.right * speed, ForceMode2D.Impulse);
        }

        if (transform.position.x <= 0.01)
        {
            PlayerPrefs.SetInt("FuelMove", 0);
        }

        // Between -0.01 and 0.01 both checks pass, and this later write leaves the direction at 1,
        // meaning left.
        if (transform.position.x >= -0.01)
        {
            PlayerPrefs.SetInt("FuelMove", 1);
        }

        transform.Translate(Vector2.down * DownSpeed * Time.deltaTime);

        if(transform.position.y <= -6f)
        {
            Destroy(gameObject);
        }
        
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Pop_Effect must be assigned, because it is spawned at Pop_Position before the pickup is
        // removed.
        if (coll.gameObject.tag == "Player")
        {
            //파티클 생성
            Instantiate(Pop_Effect, Pop_Position.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
