/*
 * Spawns random obstacles at the top of the screen on a repeating timer. Its interval, Speed, is
 * reset from PlayerPrefs flags on every frame: the police flag sets a 15 second interval, and the
 * booster flag sets 0.3 seconds for 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleManger : MonoBehaviour
{
    private float Speed;
    private float TimeForSpeed;
    private float time;
    public GameObject[] Obstacles;

    private bool isPoliceSpawn;

    void Awake()
    {
        Speed = Random.Range(0.2f, 0.45f);
        isPoliceSpawn = false;
        time = 0f;
    }
    void Start()
    {
        StartCoroutine(Obstacle());
        StartCoroutine(timeUp());
    }

    IEnumerator Obstacle()
    {
        while (true)
        {
            yield return new WaitForSeconds(Speed);
            if(PlayerPrefs.GetInt("BoosterCtrl") == 0)
            {
                // The int overload leaves out 9, so indices 0 to 8 are used and Obstacles needs at
                // least nine entries.
                Instantiate(Obstacles[Random.Range(0, 9)], new Vector2(Random.Range(-2.2f, 2.2f), 6f), Quaternion.identity);

            }

        }
    }
   
    private void Update()
    {
        Speed -= time;
        if(PlayerPrefs.GetInt("isPoliceSpawn") == 1)
        {
            Speed = 15f;
        }
        if(PlayerPrefs.GetInt("BoosterGo") == 1)
        {
            PlayerPrefs.SetInt("BoosterCtrl", 1);
        }
        if (PlayerPrefs.GetInt("BoosterGo") == 0 && PlayerPrefs.GetInt("isPoliceSpawn") == 0)
        {
                Speed = Random.Range(1f, 2f);
        }
        // BoosterCtrl is cleared in the same frame, and SpeedCtrl brings back a 1 to 2 second
        // interval 5 seconds later.
        if (PlayerPrefs.GetInt("BoosterCtrl") == 1 && PlayerPrefs.GetInt("isPoliceSpawn") == 0)
        {
            Speed = 0.3f;
            StartCoroutine(SpeedCtrl());
            PlayerPrefs.SetInt("BoosterCtrl", 0);
        }
    }

    IEnumerator SpeedCtrl()
    {
        yield return new WaitForSeconds(5f);
        Speed = Random.Range(1f, 2f);

    }
    IEnumerator timeUp()
    {
        yield return new WaitForSeconds(20f);
        time -= 0.3f;
        if(Speed<0.1)
        {
            Speed = 0.1f;
        }
        StartCoroutine(timeUp());
    }
   
}
