/*
 * On level 1, loops the title track until the sibling cameraTitleScreenMovements starts moving to
 * centre. After that it stops looping and lowers the volume by 0.005 each fixed step.
 */
using UnityEngine;

public class cameraSoundEffects : MonoBehaviour {
    public AudioSource audioSource;
    public AudioClip titleSoundtrack;

    void Start() {

    }
    void FixedUpdate() {
        if(levelController.thisLevel == 1) {
            if(!GetComponent<cameraTitleScreenMovements>().moveToCenter) {
                audioSource.loop = true;
            }
            if(GetComponent<cameraTitleScreenMovements>().moveToCenter) {
                audioSource.loop = false;
                audioSource.volume -= .005f;
            }
        }
    }
}
