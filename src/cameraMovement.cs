/*
 * Follows the bear's x and y in LateUpdate and keeps the camera's own z.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour {
    public GameObject bear;

    void Start() {

    }
    void LateUpdate() {
        transform.position = new Vector3(bear.transform.position.x, bear.transform.position.y, transform.position.z);
    }
}
