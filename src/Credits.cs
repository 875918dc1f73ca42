/*
 * Plays one closing newscast once credits are cued, then scrolls this object upward. When it
 * passes a height it resets the saved progress and loads Level1. Start loads the save first, so
 * the four outcome flags read here match the file on disk.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour {
    public bool playFinalNewscast;
    public AudioSource audioSource;
    public AudioClip finalNews1;
    public AudioClip finalNews2;


    void Start() {
        GameSave.gameSave.Load();
        playFinalNewscast = true;
    }
    void FixedUpdate() {
        if(openingCamMovement.cueCredits) {
            // Start sets this and both branches clear it, so only one clip starts per scene load.
            if(playFinalNewscast) {
                // finalNews1 plays only when all four flags are true; any false flag picks
                // finalNews2.
                if( GameSave.gameSave.swamMuch &&
                    GameSave.gameSave.diedToWolves &&
                    GameSave.gameSave.ateBabies &&
                    GameSave.gameSave.diedToOil) {
                    audioSource.PlayOneShot(finalNews1);
                    playFinalNewscast = false;
                } else {
                    audioSource.PlayOneShot(finalNews2);
                    playFinalNewscast = false;
                }
            }
            // The target is 0.8 above the current position and the step limit is 1, so the object
            // rises exactly 0.8 units per fixed step.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y + .8f, transform.position.z), 1);
            if(transform.position.y > 1000) {
                GameSave.gameSave.swamMuch = false;
                GameSave.gameSave.diedToWolves = false;
                GameSave.gameSave.ateBabies = false;
                GameSave.gameSave.diedToOil = false;
                GameSave.gameSave.currentLevel = 1;
                // The save is written before the scene loads, so Level1 reads currentLevel 1 and
                // cleared flags from disk.
                GameSave.gameSave.Save();
                SceneManager.LoadScene("Level1", LoadSceneMode.Single);
            }
        }
    }
}
