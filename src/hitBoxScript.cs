/*
 * Keeps this trigger on the bear body's position and rotation and counts damage while the bear
 * isn't frozen. A lunging wolf adds 1, at most once a second. A parent bear that isn't idle adds
 * 2, with a two-second cooldown, and sets the static attackedByBear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class hitBoxScript : MonoBehaviour {
    public GameObject polarBearBody;
    public float damage;
    public float recordTime;
    public float recordTime2;
    public bool timeBuffer;
    public bool gotHurtSound;
    public static bool attackedByBear;

    void Start() {
        damage = 0;
        recordTime2 = Time.time;
        timeBuffer = false;
        gotHurtSound = false;
        attackedByBear = false;
    }
    void FixedUpdate() {
        transform.position = polarBearBody.transform.position;
        transform.rotation = polarBearBody.transform.rotation;
        if(timeBuffer) {
            // The parent-bear cooldown starts here, on the fixed step after the hit that set
            // timeBuffer.
            recordTime2 = Time.time;
            timeBuffer = false;
        }
    }
    void OnTriggerEnter2D(Collider2D col) {
        if(!polarBearBody.GetComponent<polarBear>().freeze) {
            // recordTime starts at 0, so a wolf hit counts once game time passes one second.
            if(col.gameObject.tag == "wolf" && col.gameObject.GetComponent<wolfBehaviour>().lunging && recordTime + 1 < Time.time) {
                damage++;
                recordTime = Time.time;
                gotHurtSound = true;
            }
            if(col.gameObject.tag == "parentBear" && !col.gameObject.GetComponent<parentPolarBear>().idle && recordTime2 + 2 < Time.time ) {
                damage += 2;
                timeBuffer = true;
                gotHurtSound = true;
                attackedByBear = true;
            }
        }
    }
}
