/*
 * Counts Player-tagged colliders inside this trigger and passes the result to the parent wolf each
 * physics step. A count above zero sets idle false and runTowards true; exactly zero sets idle
 * true and runTowards false. If the count falls below zero, neither branch runs and the wolf keeps
 * its previous flags.
 */
using UnityEngine;

public class wolfTerritory : MonoBehaviour
{
    public GameObject parentWolf;
    public float polarBearColliderCount;
    void Start()
    {
        polarBearColliderCount = 0;
    }

    void FixedUpdate()
    {
        if (polarBearColliderCount > 0)
        {
            parentWolf.GetComponent<wolfBehaviour>().idle = false;
            parentWolf.GetComponent<wolfBehaviour>().runTowards = true;
            //vibrate + rotate/lunge to one direction
        }
        if (polarBearColliderCount == 0)
        {
            parentWolf.GetComponent<wolfBehaviour>().idle = true;
            parentWolf.GetComponent<wolfBehaviour>().runTowards = false;
            //rotate in every direction
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            polarBearColliderCount++;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {

    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            polarBearColliderCount--;
        }
    }
}
