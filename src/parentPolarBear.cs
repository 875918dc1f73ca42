/*
 * Drives a parent bear that looks around while idle and faces and charges at the player bear once
 * it is no longer idle. Every tick is skipped once the hit box's damage reaches 5. While idle, it
 * turns toward one of eight random headings and picks a new one every 4 s. When idle is false it
 * grows, moves its scars, and switches the animator to angry once. It then turns toward polarBear.
 * It either runs at it, or shakes in place in 2.6 s cycles. Nothing in this class clears idle or
 * sets runningAt.
 */
using UnityEngine;

public class parentPolarBear : MonoBehaviour {

	Animator animator;
	public GameObject scars;
	public GameObject polarBear;
	public GameObject hitBox;
	public bool idle;
	public float idleFacingDirection;
	public float recordTime;
	public float rotationSpeed;
	public bool changeAdditude;
	public float targetRotation;
	public Vector3 rotationMovement;
	public bool runningAt;
	public float chargingNumber;
	public bool recordShakeTime;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		idle = true;
		// The integer Random.Range excludes its max, so this gives 0 to 7, one per heading below.
		idleFacingDirection = Random.Range (0, 8);
		recordTime = Time.time;
		rotationSpeed = 2f;
		changeAdditude = true;
		runningAt = false;
		chargingNumber = .1f;
		recordShakeTime = true;
	}
	
	void FixedUpdate () {
		if(hitBox.GetComponent<hitBoxScript>().damage < 5){
			if(idle == true){
				animator.SetBool("isAngry", false);
				// Quaternion equality allows a tiny tolerance, so isTurning goes false once the
				// turn has settled.
				if(transform.rotation == Quaternion.Euler(rotationMovement)){
					animator.SetBool("isTurning", false);
				}
				if(transform.rotation != Quaternion.Euler(rotationMovement)){
					animator.SetBool("isTurning", true);
				}
				// The turn runs for 4 s from recordTime at 2 degrees per tick. Then the block
				// below rolls a new heading and restarts the timer.
				if(recordTime + 4 >= Time.time){
					if(idleFacingDirection == 0){
						rotationMovement = new Vector3(0, 0f, 0f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 1){
						rotationMovement = new Vector3(0, 0f, 45f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 2){
						rotationMovement = new Vector3(0, 0f, -45f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 3){
						rotationMovement = new Vector3(0, 0f, 180f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 4){
						rotationMovement = new Vector3(0, 0f, 135f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 5){
						rotationMovement = new Vector3(0, 0f, -135f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 6){
						rotationMovement = new Vector3(0, 0f, 90f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
					if(idleFacingDirection == 7){
						rotationMovement = new Vector3(0, 0f, -90f);
						transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (rotationMovement), rotationSpeed);
					}
				}
				if(recordTime + 4 < Time.time){
					idleFacingDirection = Random.Range (0, 8);
					recordTime = Time.time;
				}
			}
			if(idle == false && changeAdditude == true){
				animator.SetBool("isAngry", true);
				transform.localScale = new Vector3(2f, 2f, 1f);
				scars.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				scars.transform.localPosition = new Vector3(0, -.15f, 0);
				changeAdditude = false;
			}
			if(idle == false){
				// This is the angle in degrees from this bear to the player bear. The -90 offset
				// points the sprite's up axis at it. For example, a target straight to the right
				// gives atan2 0, so z is -90. The turn is capped at 9 degrees per tick.
				targetRotation = Mathf.Atan2(this.polarBear.transform.position.y - transform.position.y, this.polarBear.transform.position.x - transform.position.x) * Mathf.Rad2Deg;
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (new Vector3 (0f, 0f, targetRotation - 90)), 9);
				if(runningAt){
					animator.speed = 1;
					transform.position = Vector3.MoveTowards (transform.position, this.polarBear.transform.position, .155f);
				}
				if(runningAt == false){
					animator.speed = 0;
					// recordTime is shared with the idle timer, so it is restamped at the start of
					// each shake cycle.
					if(recordShakeTime){
						recordTime = Time.time;
						recordShakeTime = false;
					}
					if(recordTime + 1.6f >= Time.time){
						// This alternates between +0.115 and -0.115 on every tick, starting from
						// the initial 0.1. Each pair of ticks shifts the bear diagonally out and
						// back, giving a shake with no net drift.
						if(chargingNumber != .115f){
							chargingNumber = .115f;
						}else if(chargingNumber != -.115f){
							chargingNumber = -.115f;
						}
						transform.position = new Vector3(transform.position.x + chargingNumber, transform.position.y + chargingNumber, transform.position.z);
					}
					// For 1.6 s it shakes, and from 1.6 to 2.6 s it holds still. After that the
					// next tick restamps the time and starts a new cycle.
					if(recordTime + 2.6f < Time.time){
						recordShakeTime = true;
					}
				}
			}
		}
	}
}
