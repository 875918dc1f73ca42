/*
 * Plays the soundtrack once the opening camera allows play and replays it after it ends unless the
 * bear is frozen. Freezing stops it, and the volume drops while the bear can black out.
 */
using UnityEngine;

public class LevelSoundtrack : MonoBehaviour {
    public AudioSource audioSource;
    public AudioClip polarBearSoundtrack;
    public bool playSoundtrack;
    public GameObject bear;

    void Start() {
        playSoundtrack = true;
        audioSource.volume = .16f;
    }
    void FixedUpdate() {
        if(bear == null) {
            // The lookup by name repeats each step only while the reference is unset.
            bear = GameObject.Find("PolarBearBody");
        }
        if(playSoundtrack && openingCamMovement.canBeginGame) {
            audioSource.PlayOneShot(polarBearSoundtrack);
            playSoundtrack = false;
        }
        if(bear.GetComponent<polarBear>().canBlackOut) {
            audioSource.volume -= .0025f;
        }
        if(!audioSource.isPlaying && !bear.GetComponent<polarBear>().freeze) {
            // Re-arming here makes the next step start the clip again, which gives a loop.
            playSoundtrack = true;
        }
        if(bear.GetComponent<polarBear>().freeze) {
            audioSource.Stop();
        }
    }
}
