using UnityEngine;

/// <summary>
/// Hidden on start and shown once the opening camera allows play.
/// </summary>
public class UIAppear : MonoBehaviour {
    void Start() {
        gameObject.SetActive(false);
    }
    void FixedUpdate() {
        if(openingCamMovement.canBeginGame) {
            gameObject.SetActive(true);
        }
    }
}
