/*
 * Spawns a random item at (0, 6) every 15 seconds, forever; the first spawn comes after the first
 * wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public GameObject[] Item;

    void Start()
    {
        StartCoroutine(ItemCreate());
    }
    IEnumerator ItemCreate()
    {
        while (true)
        {
            yield return new WaitForSeconds(15f);
            // The integer Random.Range excludes its upper bound, so only Item[0] or Item[1] is
            // chosen.
            Instantiate(Item[Random.Range(0, 2)], new Vector2(0f, 6f),Quaternion.identity);
        }
    }
}
