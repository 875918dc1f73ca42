/*
 * When a ship-tagged object enters, the ice switches off its collider and fades out. Five seconds
 * later it fades back in with the collider restored.
 */
using UnityEngine;

public class dissapearingIce : MonoBehaviour {
    public Color temp;
    public bool canDissapear;
    public bool canReappear;
    public float recordTime;

    void Start() {
        temp = GetComponent<SpriteRenderer>().color;
        canDissapear = false;
        canReappear = false;
    }
    void FixedUpdate() {
        // The colour is applied before this step's change, so the sprite lags one step.
        GetComponent<SpriteRenderer>().color = temp;
        if(recordTime + 5 >= Time.time && canDissapear) {
            // The amount subtracted grows with elapsed time. At 0.3 seconds it removes 0.1 per
            // step, so alpha quickly drops below zero.
            temp.a -= (Time.time - recordTime) / 3;
        } else if(recordTime + 5 < Time.time && canDissapear) {
            recordTime = Time.time;
            canReappear = true;
            temp.a = .01f;
            canDissapear = false;
        }

        if(canReappear) {
            temp.a += (Time.time - recordTime) / 3;
            // The collider returns as soon as reappearing starts, while alpha is still near 0.01.
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "ship") {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            recordTime = Time.time;
            canReappear = false;
            canDissapear = true;
            temp.a = 1;
        }
    }
}
