/*
 * Once something sets isEaten, the next physics step clears the parent bear's idle flag and
 * destroys this object.
 */
using UnityEngine;

public class polarBearSub : MonoBehaviour
{
    public bool isEaten;
    public GameObject parent;

    void Start()
    {
        isEaten = false;
    }

    void FixedUpdate()
    {
        if (isEaten)
        {
            parent.GetComponent<parentPolarBear>().idle = false;
            Destroy(this.gameObject);
        }
    }
}
