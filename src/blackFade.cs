/*
 * Drives a full-screen black Image. It starts opaque and fades to reveal the level, and it snaps
 * to opaque when credits are cued. Outside level 6 it fades to black when levelFadeOut is set here
 * or on the newscastPlane component, then loads the next numbered scene. tempColor holds the
 * working colour and is written to the image at the start of each fixed step, so changes show one
 * step later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class blackFade : MonoBehaviour {
    public Image thisRectangle;
    public Color tempColor;
    public float recordTime;
    public bool canLongFade;
    public bool doLongfadeIn;
    public bool doLongfadeOut;
    public bool generalLevelInitialFadeIn;
    /// <summary>
    /// Set by TVRemoteMovements when the remote reaches its upper position.
    /// </summary>
    public bool levelFadeOut;
    public bool levelFadingOut;
    public GameObject newscastPlane;

    void Start () {
        tempColor = thisRectangle.color;
        tempColor.a = 1f;
        generalLevelInitialFadeIn = true;
        thisRectangle.color = tempColor;
        thisRectangle.enabled = true;
        canLongFade = false;
        doLongfadeIn = false;
        levelFadeOut = false;
        levelFadingOut = false;
    }
    void FixedUpdate() {
        thisRectangle.color = tempColor;
        if(generalLevelInitialFadeIn) {
            // At 0.0035 per step, alpha falls from 1 to 0 in about 286 steps.
            tempColor.a -= .0035f;
        }
        if(generalLevelInitialFadeIn && tempColor.a <= 0) {
            tempColor.a = 0;
            generalLevelInitialFadeIn = false;
        }
        if(openingCamMovement.cueCredits) {
            tempColor.a = 1;
        }
        if(levelController.thisLevel != 6) {
            if(levelFadeOut || newscastPlane.GetComponent<newscastPlane>().levelFadeOut) {
                // At 0.006 per step, alpha rises from 0 to 1 in about 167 steps.
                tempColor.a += .006f;
            }
            // Levels 1 to 5 each load the scene numbered one higher; any other thisLevel value
            // loads nothing.
            if((levelFadeOut || newscastPlane.GetComponent<newscastPlane>().levelFadeOut) && tempColor.a >= 1f) {
                if(levelController.thisLevel == 1) {
                    SceneManager.LoadScene("Level2", LoadSceneMode.Single);
                } 
                if(levelController.thisLevel == 2) {
                    SceneManager.LoadScene("Level3", LoadSceneMode.Single);
                }
                if(levelController.thisLevel == 3) {
                    SceneManager.LoadScene("Level4", LoadSceneMode.Single);
                }
                if(levelController.thisLevel == 4) {
                    SceneManager.LoadScene("Level5", LoadSceneMode.Single);
                }
                if(levelController.thisLevel == 5) {
                    SceneManager.LoadScene("Level6", LoadSceneMode.Single);
                }
            }
        }
    }
}
