/*
 * Once the bear can black out, shows this sprite, places it 150 units below the bear and scrolls
 * it up 0.35 per fixed step. Two seconds later it starts the credits music. From 13 seconds it
 * lowers the volume by 0.008 per step, and at zero it sets the static cueNewscast.
 */
using UnityEngine;

public class creditsScript : MonoBehaviour {
    public Color color;
    public SpriteRenderer spriteRenderer;
    public GameObject bear;
    public bool moveIntoPosition;
    public AudioSource audioSource;
    public AudioClip creditsMusic;
    public float recordTime;
    public bool startMusic;
    public static bool cueNewscast;

    void Start() {
        spriteRenderer = GetComponent<SpriteRenderer>();
        color = new Color(1,1,1, 1);
        moveIntoPosition = true;
        startMusic = true;
        cueNewscast = false;
    }
    void FixedUpdate() {
        if(bear.GetComponent<polarBear>().canBlackOut) {
            spriteRenderer.color = color;
            if(moveIntoPosition) {
                // Clearing moveIntoPosition makes this placement, and the timer start in
                // recordTime, happen once.
                transform.localPosition = new Vector3(bear.transform.localPosition.x, bear.transform.localPosition.y - 150, 0);
                recordTime = Time.time;
                moveIntoPosition = false;
            }
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y + .35f, transform.localPosition.z), 1);
            if(recordTime + 2 < Time.time && startMusic) {
                audioSource.PlayOneShot(creditsMusic);
                startMusic = false;
            }
            if(recordTime + 13 < Time.time) {
                // From a volume of 1, this takes 125 steps to reach zero.
                audioSource.volume -= .008f;
            }
            if(audioSource.volume <= 0f) {
                cueNewscast = true;
            }
        }
    }
}
