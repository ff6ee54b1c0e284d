/*
 * Police car spawned by PoliceManager: it drives down until it reaches y 3.5, holds there for 10
 * s, then clears the wanted level and drives up off screen until it is destroyed at y 6.
 * Independently of its position, one second after Start it drops warning signs at random x
 * positions every 0.7 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Police : MonoBehaviour
{
    bool isMove;
    public GameObject DangerSign;
    public AudioClip MissileSfx;

    private bool EndTime;

    private int AttackAttempt;

    private AudioSource source;

    private void Awake()
    {
        AttackAttempt = 0;
        isMove = false;
        EndTime = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        StartCoroutine("Wait");
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine("Attack");
    }

    /// <summary>
    /// AttackAttempt reaches 15 on the fifteenth run, so 14 signs are placed, each with three
    /// missile sounds 0.1 s apart.
    /// </summary>
    IEnumerator Attack()
    {
        yield return new WaitForSeconds(0.7f);
        AttackAttempt += 1;
        if (AttackAttempt < 15)
        {
            Instantiate(DangerSign, new Vector3(Random.Range(-2.1f, 2.1f), 2.3f), Quaternion.identity);
            StartCoroutine("Attack");
            source.PlayOneShot(MissileSfx, 1f);
            Invoke("Missile_Sound", 0.1f);
            Invoke("Missile_Sound", 0.2f);
        }
        if (AttackAttempt == 15)
        {
            StopCoroutine("Attack");
        }
    }

    IEnumerator TimeCoroutine()
    {
        yield return new WaitForSeconds(10f);
        EndTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isMove && !EndTime)
        {
            transform.Translate(Vector2.down * 1f * Time.deltaTime);
        }

        if (EndTime)
        {
            // Keeps the wanted level at 0 for every frame of the exit, including after any hit
            // during that time.
            PlayerPrefs.SetInt("Outlaw", 0);
            transform.Translate(Vector2.up * 1.5f * Time.deltaTime);
        }

        // After the snap y is exactly 3.5, so this does not fire again and TimeCoroutine starts
        // once.
        if (transform.position.y < 3.5 && !EndTime)
        {
            isMove = true;
            StartCoroutine("TimeCoroutine");
            transform.localPosition = new Vector2(transform.localPosition.x, 3.5f);
        }

        if (transform.position.y >= 6f && EndTime)
        {
            EndTime = false;
            isMove = false;
            Destroy(gameObject);
        }


    }

    void Missile_Sound()
    {
        source.PlayOneShot(MissileSfx, 1f);
    }




}
