/*
 * Plays each level 1 narration clip at most once. Each has a bool that stays true until that clip
 * has played. Cues come from polarBear's belly, its level clock and its death and blackout flags,
 * plus two trigger zones. Cues are started only when nothing is playing, while death and end cues
 * stop whatever is playing.
 */
using UnityEngine;

public class polarBearNarrationsLevel1 : MonoBehaviour
{
    public GameObject bear;
    public GameObject hitBox;
    public AudioSource audioSource;
    public AudioClip welcome;
    public bool welcomebool;
    public AudioClip searchSeals;
    public bool searchsealsbool;
    public AudioClip firstSeal;
    public bool firstsealbool;
    public AudioClip enoughFood;
    public bool enoughfoodbool;
    public AudioClip sixsealseaten;
    public bool sixsealseatenbool;
    public AudioClip oneFourthTime;
    public bool oneFourthTimebool;
    public AudioClip twoFourthTime;
    public bool twoFourthTimebool;
    public AudioClip threeFourthTime;
    public bool threeFourthTimebool;
    public AudioClip tenSecTimeEnoughSeals;
    public bool tenSecTimeEnoughSealsbool;
    public AudioClip tenSecTimeNotEnoughSeals;
    public bool tenSecTimeNotEnoughSealsbool;
    public AudioClip diesHungry;
    public bool diesHungrybool;
    public AudioClip diesFull;
    public bool diesFullbool;
    public AudioClip endCredits;
    public bool endCreditsbool;
    public bool canSayTime;
    public float recordTime;

    // Start is called before the first frame update
    void Start()
    {
        // Uses its own object, so polarBear must sit on the same object. Any value set in the
        // inspector is replaced here.
        bear = this.gameObject;
        welcomebool = true;
        searchsealsbool = true;
        firstsealbool = true;
        enoughfoodbool = true;
        sixsealseatenbool = true;
        oneFourthTimebool = true;
        twoFourthTimebool = true;
        threeFourthTimebool = true;
        tenSecTimeEnoughSealsbool = true;
        tenSecTimeNotEnoughSealsbool = true;
        diesHungrybool = true;
        diesFullbool = true;
        endCreditsbool = true;
        canSayTime = false;
    }

    void FixedUpdate()
    {
        // Most cues wait until no clip is playing, so they queue rather than overlap.
        if (openingCamMovement.canBeginGame == true && audioSource.isPlaying == false)
        {
            canSayTime = true;
            if (bear.GetComponent<polarBear>().freeze == false && bear.GetComponent<polarBear>().canBlackOut == false)
            {
                if (welcomebool == true)
                {
                    audioSource.Stop();
                    audioSource.PlayOneShot(welcome);
                    welcomebool = false;

                }
                // Eating the first seal also cancels the searchSeals zone cue.
                if (firstsealbool == true && bear.GetComponent<polarBear>().belly >= 1)
                {
                    audioSource.PlayOneShot(firstSeal);
                    firstsealbool = false;
                    searchsealsbool = false;
                }
                if (sixsealseatenbool == true && bear.GetComponent<polarBear>().belly >= 6)
                {
                    audioSource.PlayOneShot(sixsealseaten);
                    sixsealseatenbool = false;
                }
                if (audioSource.isPlaying == false)
                {
                    // The cues fall at 58.875, 117.75 and 176.625 s. Four quarters of 58.875 make
                    // 235.5 s, the level timeout polarBear uses.
                    if (bear.GetComponent<polarBear>().currentLevelTime + 58.875f < Time.timeSinceLevelLoad && bear.GetComponent<polarBear>().recordLevelBeginTime == false && oneFourthTimebool == true && canSayTime == true)
                    {
                        audioSource.PlayOneShot(oneFourthTime);
                        oneFourthTimebool = false;
                    }
                    if (bear.GetComponent<polarBear>().currentLevelTime + 58.875f + 58.875f < Time.timeSinceLevelLoad && bear.GetComponent<polarBear>().recordLevelBeginTime == false && twoFourthTimebool == true && canSayTime == true)
                    {
                        audioSource.PlayOneShot(twoFourthTime);
                        twoFourthTimebool = false;
                    }
                    if ((bear.GetComponent<polarBear>().currentLevelTime + 58.875f + 58.875f + 58.875f < Time.timeSinceLevelLoad && bear.GetComponent<polarBear>().recordLevelBeginTime == false && threeFourthTimebool == true && canSayTime == true))
                    {
                        audioSource.PlayOneShot(threeFourthTime);
                        threeFourthTimebool = false;
                    }
                    // 225.5 s is ten seconds before the 235.5 s timeout. Both flags are cleared
                    // together, so only one of the pair plays. A belly between 5 and 6 matches
                    // neither.
                    if ((bear.GetComponent<polarBear>().currentLevelTime + 225.5f < Time.timeSinceLevelLoad && bear.GetComponent<polarBear>().recordLevelBeginTime == false && tenSecTimeNotEnoughSealsbool == true && bear.GetComponent<polarBear>().belly <= 5 && canSayTime == true))
                    {
                        audioSource.PlayOneShot(tenSecTimeNotEnoughSeals);
                        tenSecTimeNotEnoughSealsbool = false;
                        tenSecTimeEnoughSealsbool = false;
                    }
                    if ((bear.GetComponent<polarBear>().currentLevelTime + 225.5f < Time.timeSinceLevelLoad && bear.GetComponent<polarBear>().recordLevelBeginTime == false && tenSecTimeEnoughSealsbool == true && bear.GetComponent<polarBear>().belly >= 6 && canSayTime == true))
                    {
                        audioSource.PlayOneShot(tenSecTimeEnoughSeals);
                        tenSecTimeNotEnoughSealsbool = false;
                        tenSecTimeEnoughSealsbool = false;
                    }
                }
            }
        }
        // Death and end cues are outside the isPlaying gate and call Stop first, so they cut off
        // any clip playing.
        if (openingCamMovement.canBeginGame == true)
        {
            // Requires damage below 5, so a damage death plays neither clip. A timeout or oil
            // death picks one by belly, and both flags are cleared so only one plays.
            if (bear.GetComponent<polarBear>().freeze == true && diesFullbool == true && bear.GetComponent<polarBear>().belly >= 6 && hitBox.GetComponent<hitBoxScript>().damage < 5f)
            {
                audioSource.Stop();
                audioSource.PlayOneShot(diesFull);
                diesHungrybool = false;
                diesFullbool = false;
            }
            if (bear.GetComponent<polarBear>().freeze == true && diesHungrybool == true && bear.GetComponent<polarBear>().belly <= 5 && hitBox.GetComponent<hitBoxScript>().damage < 5f)
            {
                audioSource.Stop();
                audioSource.PlayOneShot(diesHungry);
                diesHungrybool = false;
                diesFullbool = false;
            }
            // canBlackOut is set when the bear reaches the den with enough food.
            if(bear.GetComponent<polarBear>().canBlackOut == true && endCreditsbool == true)
            {
                audioSource.Stop();
                audioSource.PlayOneShot(endCredits);
                endCreditsbool = false;
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        // Zone cues play while the bear stays in the zone, on the first step that no clip is
        // playing.
        if (openingCamMovement.canBeginGame == true && audioSource.isPlaying == false && bear.GetComponent<polarBear>().freeze == false && bear.GetComponent<polarBear>().canBlackOut == false)
        {
            if (col.gameObject.tag == "searchSeals" && searchsealsbool == true)
            {
                audioSource.PlayOneShot(searchSeals);
                searchsealsbool = false;
            }
            if (col.gameObject.tag == "blubber" && enoughfoodbool == true)
            {
                audioSource.PlayOneShot(enoughFood);
                enoughfoodbool = false;
            }
        }
    }

}
