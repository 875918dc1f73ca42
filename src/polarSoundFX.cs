/*
 * Plays the bear's sound effects through one shared AudioSource by polling flags on the polarBear
 * and hitBoxScript components each physics step. A freeze stops all audio. While neither freeze
 * nor canBlackOut is set, swimming repeats by replaying its clip whenever the source falls silent.
 * The chewing, growl and hurt request flags are cleared after they play, so each request plays
 * once. Because every clip shares the source, the volume set last applies to everything it is
 * currently playing.
 */
using UnityEngine;

public class polarSoundFX : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip swimming;
    public AudioClip parentBearGrowl;
    public AudioClip ship;
    public AudioClip wolfHowl;
    public AudioClip chewing;
    public AudioClip bearHurt; 
    public GameObject polarBear1;
    public GameObject polarbearHitBox;
    public bool playWolfHowl;
    public bool cancelSwimming;
    // Start is called before the first frame update
    void Start()
    {
        playWolfHowl = true;
        cancelSwimming = true;
    }


    void FixedUpdate()
    {
        if (polarBear1.GetComponent<polarBear>().freeze)
        {
            audioSource.Stop();
        }
        if (polarBear1.GetComponent<polarBear>().freeze == false && polarBear1.GetComponent<polarBear>().canBlackOut == false)
        {
            if (polarBear1.GetComponent<polarBear>().isSwimming) {
                // Records that swimming audio may be playing, so the first step out of the water
                // stops the source once and restores volume 0.5, not every step.
                cancelSwimming = true;
                audioSource.volume = 0.11f;
                if (!audioSource.isPlaying) {
                    audioSource.PlayOneShot(swimming);
                }
            }
            if (!polarBear1.GetComponent<polarBear>().isSwimming && cancelSwimming) {
                audioSource.Stop();
                audioSource.volume = 0.5f;
                cancelSwimming = false;
            }
            if (polarBear1.GetComponent<polarBear>().munchingSound) {
                audioSource.volume = 0.4f;
                audioSource.PlayOneShot(chewing);
                polarBear1.GetComponent<polarBear>().munchingSound = false;
            }
            // playWolfHowl lets the howl play once per stretch in which wolfEntranceHowl stays
            // true. It is rearmed as soon as that flag goes false.
            if (polarBear1.GetComponent<polarBear>().wolfEntranceHowl && playWolfHowl) {
                audioSource.volume = 0.1f;
                audioSource.PlayOneShot(wolfHowl);
                playWolfHowl = false;
            }
            if (polarBear1.GetComponent<polarBear>().wolfEntranceHowl == false) {
                playWolfHowl = true;
            }
            // The growl waits for the source to be silent. Until then parentGrowl stays set, so
            // the request is delayed rather than lost.
            if (polarBear1.GetComponent<polarBear>().parentGrowl && !audioSource.isPlaying) {
                audioSource.volume = 0.5f;
                audioSource.PlayOneShot(parentBearGrowl);
                polarBear1.GetComponent<polarBear>().parentGrowl = false;
            }
            if (polarbearHitBox.GetComponent<hitBoxScript>().gotHurtSound) {
                audioSource.volume = 0.5f;
                audioSource.PlayOneShot(bearHurt);
                polarbearHitBox.GetComponent<hitBoxScript>().gotHurtSound = false;
            }
        }
    }
}
