/*
 * Starts this renderer's movie texture playing once, in Start.
 */
using UnityEngine;

public class newscast1Script : MonoBehaviour {
    
    void Start() {
        ((MovieTexture)GetComponent<Renderer>().material.mainTexture).Play();
    }
    void FixedUpdate() {

    }
}
