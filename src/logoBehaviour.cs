/*
 * Holds this Image at 0.3 alpha, set in Awake and reapplied each fixed step over any other change.
 */
using UnityEngine;
using UnityEngine.UI;

public class logoBehaviour : MonoBehaviour {
    public Color temp;
    public Image thisImage;

    void Awake() {
        temp = thisImage.color;
        temp.a = .3f;
        thisImage.color = temp;
    }
    void Start() {

    }
    void FixedUpdate() {
        temp.a = .3f;
        thisImage.color = temp;
    }
}
