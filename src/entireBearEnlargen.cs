/*
 * Has no behaviour: both Start and FixedUpdate are empty.
 */
using UnityEngine;

public class entireBearEnlargen : MonoBehaviour {
    void Start() {

    }
    void FixedUpdate() {

    }
}
