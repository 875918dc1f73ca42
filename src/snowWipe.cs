/*
 * Places a snow wipe under the bear at start, lower on level 6. It then slides down one unit per
 * physics step while its local y is above -150. When the static polarBear.screenWipe flag is set,
 * the first such step plays the wipe sound and lifts the wipe to 80 units above the bear. Later
 * steps add 0.77 to the one-unit slide, so the wipe drops 1.77 per step while above -150.
 */
using UnityEngine;

public class snowWipe : MonoBehaviour
{
    public bool moveUpwards;
    public GameObject polarBear1;
    public AudioSource audioSource;
    public AudioClip screenWipe;
    // Start is called before the first frame update
    void Start()
    {
        moveUpwards = true;
        if (levelController.thisLevel != 6f)
        {
            transform.localPosition = new Vector3(polarBear1.transform.localPosition.x, -15, 0);
        }
        else
        {
            transform.localPosition = new Vector3(polarBear1.transform.localPosition.x, -40, 0);
        }
    }

    void FixedUpdate() {
        if (transform.localPosition.y > -150)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y - 1f, transform.localPosition.z), 1f);
        }
        if (polarBear.screenWipe)
        {
            if (moveUpwards)
            {
                audioSource.PlayOneShot(screenWipe);
                transform.localPosition = new Vector3(polarBear1.transform.localPosition.x, polarBear1.transform.localPosition.y + 80, 0);
                // moveUpwards is never set back to true, so the sound and the lift happen once per
                // instance.
                moveUpwards = false;
            }
            else if (moveUpwards == false)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y - 0.77f, transform.localPosition.z), 1f);
            }
        }
    }
}
