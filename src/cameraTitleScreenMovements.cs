/*
 * Runs the title screen. After seven seconds the camera sways in yaw between about 82.5 and 97.5
 * degrees, slowing as it goes and pausing one second at each end. Pressing start at saved level 1
 * fades the title images out and turns the camera to 90 degrees, handing control to
 * openingCamMovement once the title has faded. At saved levels 2 to 6 it arms loadLevel, so a
 * later fixed step loads that scene. Start loads the save and hooks the click listener, so a click
 * reads the loaded currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cameraTitleScreenMovements : MonoBehaviour {
    public bool moveLeftToRight;
    public bool moveRightToLeft;
    public bool moveToCenter;
    public float recordTime;
    public bool canRecordTime;
    public bool canRecordTime2;
    public float movementSpeed;
    public bool canGoLeftRight;
    public Button startButton;
    public Image controls;
    public Image title;
    public static bool loadLevel;
    public float recordTime3;

    void Start () {
        moveLeftToRight = true;
        moveRightToLeft = false;
        moveToCenter = false;
        canRecordTime = true;
        canRecordTime2 = true;
        // movementSpeed is the largest turn in degrees allowed per step. It drops by 0.000045 each
        // step of a sweep, so after 100 steps it is 0.0355.
        movementSpeed = .04f;
        recordTime = Time.time;
        canGoLeftRight = false;
        startButton.onClick.AddListener(startClick);
        GameSave.gameSave.Load();
        loadLevel = false;
    }
    void FixedUpdate() {
        // canGoLeftRight latches the gate open, because recordTime is reused below for the end
        // pauses and would otherwise close it again.
        if(recordTime + 7 <= Time.time || canGoLeftRight) {
            canGoLeftRight = true;
            if(moveLeftToRight) {
                // The sweep stops at 97, just short of the 97.5 target.
                if(transform.rotation.eulerAngles.y < 97) {
                    canRecordTime = true;
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 97.5f, 0), movementSpeed);
                    movementSpeed -= .000045f;
                }
            }
            if(moveLeftToRight) {
                // canRecordTime is re-armed during each sweep, so the arrival time is stamped only
                // once per end.
                if(transform.rotation.eulerAngles.y >= 97 && canRecordTime) {
                    recordTime = Time.time;
                    canRecordTime = false;
                }
            }
            if(moveLeftToRight) {
                // After a one-second pause at the end, the direction flips and the speed resets to
                // 0.04.
                if(transform.rotation.eulerAngles.y >= 97 && recordTime + 1 < Time.time) {
                    moveLeftToRight = false;
                    moveRightToLeft = true;
                    movementSpeed = .04f;
                }
            }

            if(moveRightToLeft) {
                if(transform.rotation.eulerAngles.y > 83) {
                    canRecordTime = true;
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 82.5f, 0), movementSpeed);
                    movementSpeed -= .000045f;
                }
            }
            if(moveRightToLeft) {
                if(transform.rotation.eulerAngles.y <= 83 && canRecordTime) {
                    recordTime = Time.time;
                    canRecordTime = false;
                }
            }
            if(moveRightToLeft) {
                if(transform.rotation.eulerAngles.y <= 83 && recordTime + 1 < Time.time) {
                    moveLeftToRight = true;
                    moveRightToLeft = false;
                    movementSpeed = .04f;
                }
            }

            // This sits inside the seven-second gate, so a click before then turns nothing until
            // the gate opens. Clearing both sway flags leaves only the 0.08-degree-per-step turn
            // toward 90.
            if(moveToCenter) {
                moveLeftToRight = false;
                moveRightToLeft = false;
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 90, 0), .08f);
                // canRecordTime2 makes the handoff happen once, and only after the title's alpha
                // reaches 0. Fading out at 0.012 per step from full alpha takes about 84 steps.
                if(canRecordTime2 && title.GetComponent<UITitlesFade>().color.a <= 0) {
                    GetComponent<openingCamMovement>().sideWaysMovement = true;
                    GetComponent<openingCamMovement>().recordTime = Time.time;
                    canRecordTime2 = false;
                }
            }
        }

        // recordTime3 is stamped at the click, so the load happens on a later fixed step. Saved
        // levels outside 2 to 6 load nothing here.
        if(loadLevel && recordTime3 < Time.time) {
            if(GameSave.gameSave.currentLevel == 2) {
                SceneManager.LoadScene("Level2", LoadSceneMode.Single);
            }
            if(GameSave.gameSave.currentLevel == 3) {
                SceneManager.LoadScene("Level3", LoadSceneMode.Single);
            }
            if(GameSave.gameSave.currentLevel == 4) {
                SceneManager.LoadScene("Level4", LoadSceneMode.Single);
            }
            if(GameSave.gameSave.currentLevel == 5) {
                SceneManager.LoadScene("Level5", LoadSceneMode.Single);
            }
            if(GameSave.gameSave.currentLevel == 6) {
                SceneManager.LoadScene("Level6", LoadSceneMode.Single);
            }
        }
    }
    /// <summary>
    /// A saved level of 1 starts the title sequence, and levels 2 to 6 schedule a load. Any other
    /// value makes the click do nothing.
    /// </summary>
    void startClick() {
        if(GameSave.gameSave.currentLevel == 1) {
            moveToCenter = true;
            title.GetComponent<UITitlesFade>().fadeOut = true;
            title.GetComponent<UITitlesFade>().fadeIn = false;
            controls.GetComponent<UITitlesFade>().fadeOut = true;
            controls.GetComponent<UITitlesFade>().fadeIn = false;
            startButton.GetComponent<UITitlesFade>().fadeOut = true;
            startButton.GetComponent<UITitlesFade>().fadeIn = false;
        }
        if(GameSave.gameSave.currentLevel == 2) {
            loadLevel = true;
            recordTime3 = Time.time;
        }
        if(GameSave.gameSave.currentLevel == 3) {
            loadLevel = true;
            recordTime3 = Time.time;
        }
        if(GameSave.gameSave.currentLevel == 4) {
            loadLevel = true;
            recordTime3 = Time.time;
        }
        if(GameSave.gameSave.currentLevel == 5) {
            loadLevel = true;
            recordTime3 = Time.time;
        }
        if(GameSave.gameSave.currentLevel == 6) {
            loadLevel = true;
            recordTime3 = Time.time;
        }
    }
}
