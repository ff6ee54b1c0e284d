/*
 * Waits two seconds after starting, spawns Missile at AttackPos with no rotation, then destroys
 * its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignAttack : MonoBehaviour
{
    public GameObject Missile;
    public Transform AttackPos;
    void Start()
    {
        StartCoroutine(AttackTime());
    }

    IEnumerator AttackTime()
    {
        yield return new WaitForSeconds(2f);
        
        Instantiate(Missile, AttackPos.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
