/*
 * Keeps one persistent holder of player progress: four outcome flags and a current level. It
 * copies them to and from a binary file under Application.persistentDataPath. Awake makes the
 * first instance the static gameSave, marks it to survive scene loads and destroys later copies,
 * so every scene reads and writes the same object. Save and Load pass the fields through the
 * serializable playerData class, and Load limits what can be read to that type through
 * PlayerDataBinder.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class GameSave : MonoBehaviour {
    public static GameSave gameSave;

    public bool swamMuch;
    public bool diedToWolves;
    public bool ateBabies;
    public bool diedToOil;
    public float currentLevel;


    void Awake(){
        // A copy placed in a newly loaded scene finds gameSave already set and destroys itself, so
        // values held in memory carry across scenes.
        if (gameSave == null) {
            DontDestroyOnLoad(gameObject);
            gameSave = this;
        } else if (gameSave != this) {
            Destroy(gameObject);
        }
    }
    void FixedUpdate(){
    }

    //Serialization used for saving data.
    public void Save() {
        BinaryFormatter bf =  new BinaryFormatter ();
        // File.Create replaces any existing file, so each Save overwrites the whole record.
        FileStream file = File.Create (Application.persistentDataPath + "/playerSaveData.dat");
        playerData data = new playerData ();

        data.swamMuch = swamMuch;
        data.diedToWolves = diedToWolves;
        data.ateBabies = ateBabies;
        data.diedToOil = diedToOil;
        data.currentLevel = currentLevel;

        bf.Serialize (file, data);
        file.Close ();
    }

    public void Load() {
        // With no file, the fields keep their current in-memory values.
        if (File.Exists (Application.persistentDataPath + "/playerSaveData.dat")) {
            BinaryFormatter bf =  new BinaryFormatter ();
            bf.Binder = new PlayerDataBinder ();
            FileStream file = File.Open (Application.persistentDataPath + "/playerSaveData.dat", FileMode.Open);
            // The binder rejects every type except playerData, so a file naming any other type
            // throws here instead of being read; the file is closed either way.
            playerData data;
            try {
                data = (playerData)bf.Deserialize(file);
            } finally {
                file.Close ();
            }

            swamMuch = data.swamMuch;
            diedToWolves = data.diedToWolves;
            ateBabies = data.ateBabies;
            diedToOil = data.diedToOil;
            currentLevel = data.currentLevel;
        }
    }
}
//Required for data serialization.
[System.Serializable]
class playerData {
    /// <summary>
    /// These fields mirror GameSave's own. Save and Load copy each one by name, so a field added
    /// here must be copied in both methods.
    /// </summary>
    public bool swamMuch;
    public bool diedToWolves;
    public bool ateBabies;
    public bool diedToOil;
    public float currentLevel;
}
//Only allows the save data type to be read back from disk.
sealed class PlayerDataBinder : SerializationBinder {
    public override System.Type BindToType(string assemblyName, string typeName) {
        // Only the type name is compared; the assembly name passed in is ignored.
        if (typeName == typeof(playerData).FullName) {
            return typeof(playerData);
        }
        throw new SerializationException("Unexpected type in save data: " + typeName);
    }
}
