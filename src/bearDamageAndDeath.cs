/*
 * Shows an injury sprite that matches the hitbox's damage count, checked every fixed step: damage
 * 1 to 4 select injury1 to injury4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bearDamageAndDeath : MonoBehaviour {
    public Sprite injury1;
    public Sprite injury2;
    public Sprite injury3;
    public Sprite injury4;

    public SpriteRenderer injurySprite;

    public GameObject polarBearBody;
    public GameObject hitBox;

    void Start() {

    }
    void FixedUpdate() {
        // hitBoxScript adds 1 or 2, so damage can jump from 1 to 3 and skip injury2; a value of 0
        // leaves the sprite unchanged.
        if(hitBox.GetComponent<hitBoxScript>().damage == 1) {
            injurySprite.sprite = injury1; 
        }
        if(hitBox.GetComponent<hitBoxScript>().damage == 2) {
            injurySprite.sprite = injury2;
        }
        if(hitBox.GetComponent<hitBoxScript>().damage == 3) {
            injurySprite.sprite = injury3;
        }
        if(hitBox.GetComponent<hitBoxScript>().damage == 4) {
            injurySprite.sprite = injury4;
        }
        if(hitBox.GetComponent<hitBoxScript>().damage >= 5) {
        }
    }
}
