/*
 * Fades an Image in from transparent, starting four seconds after Start, and hides blackBG once it
 * is opaque. Setting fadeOut fades it back and shows blackBG; fadeOut overrides fadeIn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITitlesFade : MonoBehaviour {
    public Image image;
    public Color color;
    public bool fadeIn;
    public bool fadeOut;
    public float recordTime;
    public GameObject blackBG;

    void Start() {
        color = new Color(1,1,1,0);
        image.color = color;
        fadeIn = false;
        fadeOut = false;
        recordTime = Time.time;
    }
    void FixedUpdate() {
        if(recordTime + 4f < Time.time && !fadeOut) {
            fadeIn = true;
        }
        if(fadeIn && !fadeOut && color.a < 1) {
            // The colour is applied before the increase, so the image lags one step. At 0.009 per
            // step the fade-in takes about 112 steps.
            image.color = color;
            color.a += .009f;
        }
        if(fadeIn && !fadeOut && color.a >= 1) {
            blackBG.SetActive(false);
            color.a = 1;
        }
        if(fadeOut) {
            image.color = color;
            color.a -= .012f;
            blackBG.SetActive(true);
        }
    }
}
