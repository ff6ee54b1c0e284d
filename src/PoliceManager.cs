/*
 * Turns the Outlaw key into wanted stars and police spawns. Star_1 to Star_3 are shown first for
 * the reached level and, after a second, a coroutine swaps in the filled Star_11, Star_22 and
 * Star_33 for that level. At level 3 it spawns one random police car and blocks further spawns for
 * 15 s. Values other than 0 to 3 change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoliceManager : MonoBehaviour
{
    public GameObject Star_1;
    public GameObject Star_2;
    public GameObject Star_3;

    public GameObject Star_11;
    public GameObject Star_22;
    public GameObject Star_33;

    public GameObject[] PoliceCar;

    public Transform Police_TR;
    bool isSpawn;

    public AudioClip PoliceSfx;
    private AudioSource source;

    private void Awake()
    {
        isSpawn = false;
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Outlaw") == 0)
        {
            Star_1.SetActive(false);
            Star_2.SetActive(false);
            Star_3.SetActive(false);

            Star_11.SetActive(false);
            Star_22.SetActive(false);
            Star_33.SetActive(false);
        }

        // Each level branch runs every frame, so its star coroutine is started again every frame
        // while the level holds.
        if (PlayerPrefs.GetInt("Outlaw") == 1)
        {
            Star_1.SetActive(true);
            Star_2.SetActive(false);
            Star_3.SetActive(false);
            Star_22.SetActive(false);
            Star_33.SetActive(false);
            StartCoroutine("Star1");
        }
        if (PlayerPrefs.GetInt("Outlaw") == 2)
        {
            Star_1.SetActive(false);
            Star_2.SetActive(true);
            Star_3.SetActive(false);
            Star_33.SetActive(false);
            StartCoroutine("Star2");
        }
        if (PlayerPrefs.GetInt("Outlaw") == 3)
        {
            Star_1.SetActive(false);
            Star_2.SetActive(false);
            Star_3.SetActive(true);
            if (!isSpawn)
            {
                // The integer Random.Range excludes its upper bound, so indices 0 to 2 are picked
                // and PoliceCar needs at least three entries.
                Instantiate(PoliceCar[Random.Range(0,3)], Police_TR.position, Quaternion.identity);
                StartCoroutine("isSpawnC");
                PlayerPrefs.SetInt("isPoliceSpawn", 1);
                source.PlayOneShot(PoliceSfx, 1f);
                isSpawn = true;
            }
            StartCoroutine("Star3");
        }
    }

    IEnumerator Star1()
    {
        yield return new WaitForSeconds(1f);
        Star_1.SetActive(false);
        Star_11.SetActive(true);
        Star_22.SetActive(false);
        Star_33.SetActive(false);
    }
    IEnumerator Star2()
    {
        yield return new WaitForSeconds(1f);
        Star_2.SetActive(false);
        Star_11.SetActive(true);
        Star_22.SetActive(true);
        Star_33.SetActive(false);
    }
    IEnumerator Star3()
    {
        yield return new WaitForSeconds(1f);
        Star_3.SetActive(false);
        Star_11.SetActive(true);
        Star_22.SetActive(true);
        Star_33.SetActive(true);
    }
    /// <summary>
    /// The 15 s block outlasts the police car's 10 s hold; the isPoliceSpawn key mirrors isSpawn.
    /// </summary>
    IEnumerator isSpawnC()
    {
        yield return new WaitForSeconds(15f);
        if (isSpawn)
        {
            isSpawn = false;
            PlayerPrefs.SetInt("isPoliceSpawn", 0);
        }
    }
}
