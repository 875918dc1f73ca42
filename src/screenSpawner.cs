/*
 * Turns a rewind request into one level spawn. Setting rewind counts a restart and, in the same
 * physics step, instantiates polarBearLevel at a fixed position. Both flags then end false, so
 * each request yields one copy.
 */
using UnityEngine;

public class screenSpawner : MonoBehaviour
{
    public GameObject polarBearLevel;
    public bool rewind;
    public float timesRestarted;
    public float recordTime;
    public bool spawnLevel;
    // Start is called before the first frame update
    void Start()
    {
        rewind = false;
        timesRestarted = 0;
        spawnLevel = false;
    }

    void FixedUpdate()
    {
        if (rewind)
        {
            timesRestarted++;
            spawnLevel = true;
            rewind = false;
        }
        if(timesRestarted > 0 && spawnLevel)
        {
            Instantiate(polarBearLevel, new Vector3(730, 460, -2399), Quaternion.Euler(0, 0, 0));
            spawnLevel = false;
        }
    }
}
