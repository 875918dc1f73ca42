/*
 * Counts Player-tagged colliders inside this trigger. Each physics step it sets the parent bear's
 * runningAt flag: true while the count is above zero, false when it is exactly zero.
 */
using UnityEngine;

public class polarBearParentTerritory : MonoBehaviour
{
    public float polarBearColliderCount;
    public GameObject parentBear;

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (polarBearColliderCount > 0)
        {
            parentBear.GetComponent<parentPolarBear>().runningAt = true;
        }
        if (polarBearColliderCount == 0)
        {
            parentBear.GetComponent<parentPolarBear>().runningAt = false;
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
            // This undoes the increment made on entry. If the count ever drops below zero, neither
            // branch in FixedUpdate runs and runningAt keeps its last value.
            polarBearColliderCount--;
        }
    }
}
