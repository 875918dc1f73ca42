/*
 * Once the bear is in front of the house, puts this model at Upperposition. It growls once after
 * the level 6 narration ends and sets turnCamera two seconds after the growl.
 */
using UnityEngine;

public class modelPolarBear : MonoBehaviour {
    public GameObject Upperposition;
    public bool emitGrowl;
    public AudioSource audioSource;
    public AudioClip growl;
    public float recordTime;
    public static bool turnCamera;

    void Start() {
        emitGrowl = true;
        turnCamera = false;
    }
    void FixedUpdate() {
        if(polarBear.inFrontOfHouse) {
            transform.position = Upperposition.transform.position;
            if(emitGrowl && polarBearNarrationsLevel6.recordingOver) {
                recordTime = Time.time;
                audioSource.PlayOneShot(growl);
                emitGrowl = false;
            }
        }
        // Before the growl, emitGrowl is still true, which keeps this false.
        if(recordTime + 2 < Time.time && !emitGrowl) {
            turnCamera = true;
        }
    }
}
