/*
 * When polarBear.destroyIt is set, sets rewind on the screenSpawner found by name, then destroys
 * this object.
 */
using UnityEngine;

public class levelDestroy : MonoBehaviour {
    public GameObject screenSpawner;

    void Start() {
        screenSpawner = GameObject.Find("Spawn New Screens");
    }
    void FixedUpdate() {
        if(polarBear.destroyIt) {
            screenSpawner.GetComponent<screenSpawner>().rewind = true;
            Destroy(gameObject);
        }
    }
}
