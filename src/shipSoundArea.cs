/*
 * Fades the ship audio in while a Player-tagged collider is inside this trigger: volume rises
 * 0.003 per physics step while it is below 0.32. After the collider leaves, volume falls 0.0047
 * per step.
 */
using UnityEngine;

public class shipSoundArea : MonoBehaviour
{
    public AudioSource audiosource;
    public AudioClip audioclip;
    public bool audioVolume;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (audioVolume == false)
        {
            audiosource.volume -= .0047f;
        }
        if (audioVolume && audiosource.volume < .32f)
        {
            audiosource.volume += .003f;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioVolume = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioVolume = false;
        }
    }
}
