/*
 * Keeps the light off at first. On level 1 it turns on once five seconds have passed since Start;
 * on any other level it turns on at the first physics step.
 */
using UnityEngine;

public class spotlightBehavior : MonoBehaviour
{
    public float recordTime;
    public new Light light;
    // Start is called before the first frame update
    void Start()
    {
        light.enabled = false;
        recordTime = Time.time;
    }

    void FixedUpdate() {
        if (levelController.thisLevel == 1 && recordTime + 5f < Time.time) {
            light.enabled = true;
        }
        if (levelController.thisLevel != 1) {
            light.enabled = true;
        }
    }
}
