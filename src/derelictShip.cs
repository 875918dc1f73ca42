/*
 * Forces the animator to one tenth speed every fixed step.
 */
using UnityEngine;

public class derelictShip : MonoBehaviour {
    public Animator anim;

    void Start() {

    }
    void FixedUpdate() {
        anim.speed = .1f;
    }
}
