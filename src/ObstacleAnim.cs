/*
 * Endlessly spawns random obstacles at height 6 and a random x between -2.2 and 2.2, waiting a
 * fresh random 0.2 to 0.6 seconds before each spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleAnim : MonoBehaviour
{
    private float Speed;

    public GameObject[] Obstacles;

    void Awake()
    {
        Speed = Random.Range(0.2f, 0.6f);
    }
    void Start()
    {
        StartCoroutine(Obstacle());
    }

    IEnumerator Obstacle()
    {
        while (true)
        {
            Speed = Random.Range(0.2f, 0.6f);
            yield return new WaitForSeconds(Speed);
            // The int upper bound is excluded, so indexes 0 to 7 are used and Obstacles needs at
            // least eight entries.
            Instantiate(Obstacles[Random.Range(0, 8)], new Vector2(Random.Range(-2.2f, 2.2f), 6f), Quaternion.identity);
        }

    }
}
