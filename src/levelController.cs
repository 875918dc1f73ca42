/*
 * Sets the static thisLevel from levelNumber in Awake, so other scripts can read it. Start then
 * loads the save, records this scene as the current level and saves. Each fixed step it clears
 * progress when R was pressed. On levels 2 to 5 it also sets and saves one outcome flag the first
 * time that level's condition holds. GameSave.gameSave must already exist when Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelController : MonoBehaviour {
    public static float thisLevel;
    public float levelNumber;
    public bool loadData;
    public bool saveData;
    public bool canSaveSwim;
    public bool canSaveWolves;
    public bool canSaveBabies;
    public bool canSaveOil;
    public GameObject bear;
    public GameObject hitBox;
    public bool resetPressed;


    void Awake() { 
        // Awake runs before every Start in the scene, so other scripts' Start methods see the new
        // value.
        thisLevel = levelNumber;
    }

    void Start() {
        canSaveSwim = true;
        canSaveWolves = true;
        canSaveBabies = true;
        canSaveOil = true;
        saveData = true;
        loadData = true;
        if(loadData) {
            GameSave.gameSave.Load();
        }
        if(thisLevel == 1) {
            // The level-1 scene wipes the flags only when the saved level is 1 or less. A save at
            // level 4 keeps its flags and its level, and the title's start button then loads
            // Level4.
            if(GameSave.gameSave.currentLevel <= 1) {
                GameSave.gameSave.swamMuch = false;
                GameSave.gameSave.diedToWolves = false;
                GameSave.gameSave.ateBabies = false;
                GameSave.gameSave.diedToOil = false;
                GameSave.gameSave.currentLevel = 1;
            }
        } else if(thisLevel == 2) {
            GameSave.gameSave.currentLevel = 2;
        } else if(thisLevel == 3) {
            GameSave.gameSave.currentLevel = 3;
        } else if(thisLevel == 4) {
            GameSave.gameSave.currentLevel = 4;
        } else if(thisLevel == 5) {
            GameSave.gameSave.currentLevel = 5;
        } else if(thisLevel == 6) {
            GameSave.gameSave.currentLevel = 6;
        }
        if(saveData) {
            GameSave.gameSave.Save();
        }
    }
    // A key press is caught in Update, which every rendered frame runs, for the next fixed step; a
    // frame may hold no fixed step.
    void Update() {
        if(Input.GetKeyDown(KeyCode.R)) {
            resetPressed = true;
        }
    }
    void FixedUpdate() {
        if(bear == null) {
            // Both objects are looked up by name each step until found.
            bear = GameObject.Find("PolarBearBody");
        }
        if(hitBox == null) {
            hitBox = GameObject.Find("DamageHitbox");
        }
        // A reset is written to disk at once but leaves the current scene running.
        if(resetPressed) {
            resetPressed = false;
            GameSave.gameSave.swamMuch = false;
            GameSave.gameSave.diedToWolves = false;
            GameSave.gameSave.ateBabies = false;
            GameSave.gameSave.diedToOil = false;
            GameSave.gameSave.currentLevel = 1;
            GameSave.gameSave.Save();
        }
        // Each canSave flag limits its write to once per scene. Here swimming time must reach 18.
        if(thisLevel == 2 && canSaveSwim && bear.GetComponent<polarBear>().TimeSpentSwimming >= 18) {
            GameSave.gameSave.swamMuch = true;
            GameSave.gameSave.Save();
            canSaveSwim = false;
        }
        if(thisLevel == 3 && canSaveWolves && hitBox.GetComponent<hitBoxScript>().damage >= 5) {
            GameSave.gameSave.diedToWolves = true;
            GameSave.gameSave.Save();
            canSaveWolves = false;
        }
        if(thisLevel == 4 && canSaveBabies && bear.GetComponent<polarBear>().angryParent) {
            GameSave.gameSave.ateBabies = true;
            GameSave.gameSave.Save();
            canSaveBabies = false;
        }
        // polarOilLevel is read as a static on polarBear; zero or below marks the oil death.
        if(thisLevel == 5 && canSaveOil && polarBear.polarOilLevel <= 0) {
            GameSave.gameSave.diedToOil = true;
            GameSave.gameSave.Save();
            canSaveOil = false;
        }
    }
}
