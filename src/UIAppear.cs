using UnityEngine;

/// <summary>
/// Hidden on start and shown once the opening camera allows play. It hides by its scale, not by
/// deactivating, so its FixedUpdate keeps running.
/// </summary>
public class UIAppear : MonoBehaviour {
    public Vector3 shownScale;

    void Start() {
        shownScale = transform.localScale;
        transform.localScale = new Vector3(0, 0, 0);
    }
    void FixedUpdate() {
        if(openingCamMovement.canBeginGame) {
            transform.localScale = shownScale;
        }
    }
}
