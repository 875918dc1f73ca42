/*
 * Moves this object up to upperPosition and back down to lowerPosition in two legs, started when
 * another script sets moveUpandDown. At the top it shows the newscast plane, hides the game plane
 * and the normal screen, and sets levelFadeOut on the blackout's blackFade.
 */
using UnityEngine;

public class TVRemoteMovements : MonoBehaviour {
    public Vector3 upperPosition;
    public Vector3 lowerPosition;
    public bool moveToOriginalPosition;
    public bool moveUpandDown;
    public bool moveUpandDownPart2;
    public GameObject newscastPlane;
    public GameObject gamePlane;
    public GameObject normalScreen;
    public GameObject blackout;

    void Start() {
        moveToOriginalPosition = false;
        moveUpandDown = false;
        moveUpandDownPart2 = false;
        upperPosition = new Vector3(-.7f, 157, -127);
        lowerPosition = new Vector3(-.7f, 139, -127);
    }

    void FixedUpdate() {
        if(moveToOriginalPosition) {
            // A one-shot snap: the flag is cleared right after, so the remote is placed at the
            // bottom once.
            transform.position = lowerPosition;
            moveToOriginalPosition = false;
        }
        if(moveUpandDown) {
            // The legs are 18 units long (157 minus 139); at 0.14 per step each takes about 129
            // fixed steps.
            transform.position = Vector3.MoveTowards(transform.position, upperPosition, .14f);
        }
        // MoveTowards lands exactly on the target once it is within 0.14, so this equality ends
        // the up leg.
        if(moveUpandDown && transform.position == upperPosition) {
            transform.position = upperPosition;
            moveUpandDown = false;
            moveUpandDownPart2 = true;
            newscastPlane.SetActive(true);
            gamePlane.SetActive(false);
            normalScreen.SetActive(false);
            blackout.GetComponent<blackFade>().levelFadeOut = true;
        }
        if(moveUpandDownPart2) {
            transform.position = Vector3.MoveTowards(transform.position, lowerPosition, .14f);
        }
        if(moveUpandDownPart2 && transform.position == lowerPosition) {
            transform.position = lowerPosition;
            moveUpandDownPart2 = false;
        }
    }
}
