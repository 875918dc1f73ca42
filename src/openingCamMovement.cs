/*
 * Drives the opening camera toward a TV and, later, rotates it to trigger the credits. Start picks
 * a start point, speed and TV target from levelController.thisLevel. Level 1 starts far left;
 * every other level starts nearer and turns closeUpMovement on. Level 1 relies on sideWaysMovement
 * being set elsewhere, since Start leaves it alone. Each move phase shows a static plane on a
 * timer, slows once x passes -1220, and on reaching the TV's x shows the bear and logo and sets
 * the static canBeginGame. A separate check turns the camera once the bear is in front of the
 * house and raises cueCredits.
 */
using UnityEngine;
using UnityEngine.UI;

public class openingCamMovement : MonoBehaviour {

	public bool sideWaysMovement;
	public bool fadeOut;
	public bool closeUpMovement;
	public float recordTime;
	public Vector3 initialPosition;
	public Vector3 aheadOfTV;
	public Vector3 inFrontOfTVPosition;
	/// <summary>
	/// Static so other scripts read it without a reference; it also stops the arrival step from
	/// running again.
	/// </summary>
	public static bool canBeginGame;
	public GameObject LRNLogo;
	public GameObject staticPlane;
	public GameObject polarBearRender;
	public GameObject originalTVScreen;
	public float movementSpeed;
	public static bool cueCredits;
	public bool checkCredits;

	// Use this for initialization
	void Start () {
		cueCredits = false;
		LRNLogo.SetActive(false);
		fadeOut = false;
		recordTime = Time.time;
		if(levelController.thisLevel == 1){
			initialPosition = new Vector3 (-3221f, 657f, -2249f);
			transform.position = initialPosition;
			movementSpeed = 5.5f;
		}
		// Level 6 also takes this branch and uses its own TV target below.
		if(levelController.thisLevel != 1){
			closeUpMovement = true;
			aheadOfTV = new Vector3(-2705f, 804f, -2221f);
			transform.position = aheadOfTV;
			movementSpeed = 3.5f;
		}
		if(levelController.thisLevel == 1){
			inFrontOfTVPosition = new Vector3 (-533f, 570f, -2221f);
		}
		if(levelController.thisLevel == 2 || levelController.thisLevel == 3){
			inFrontOfTVPosition = new Vector3 (-609f, 549f, -2221f);
		}
		if(levelController.thisLevel == 4 || levelController.thisLevel == 5){
			inFrontOfTVPosition = new Vector3 (-580.65f, 513.31f, -2221f);
		}
		if(levelController.thisLevel == 6){
			inFrontOfTVPosition = new Vector3 (-604.31f, 591.1f, -2216.6f);
		}
		canBeginGame = false;
	}
	
	void FixedUpdate () {
		if(checkCredits){
			cueCredits = false;
		}
		if(sideWaysMovement == true && recordTime + 1.5f < Time.time){
			staticPlane.SetActive(true);
			originalTVScreen.SetActive(false);
		}
		// Before x reaches -1220 the sideways move waits 3 s, so the camera holds still at speed
		// 5.5 per tick. Past -1220 the block below moves it on every tick.
		if(sideWaysMovement == true && recordTime + 3 < Time.time){
			if(transform.position.x < -1220f){
				transform.position = 
					Vector3.MoveTowards(transform.position, inFrontOfTVPosition, movementSpeed);
			}
		}
		if(sideWaysMovement == true){
			if(transform.position.x >= -1220f){
				transform.position = 
					Vector3.MoveTowards(transform.position, inFrontOfTVPosition, movementSpeed);
				// Speed drops by 0.0175 on each tick past -1220, so the camera eases in toward the
				// TV.
				movementSpeed -= .0175f;
			}
		}
		if(sideWaysMovement == true){
			if(transform.position.x >= inFrontOfTVPosition.x && canBeginGame == false){
				sideWaysMovement = false;
				staticPlane.SetActive(false);
				polarBearRender.SetActive(true);
				LRNLogo.SetActive(true);
				canBeginGame = true;
			}
		}
		if(closeUpMovement == true){
			// Unlike the sideways path, there is no start delay here. The camera starts at x -2705
			// and moves at 3.5 per tick right away.
			if(transform.position.x < -1220f){
				transform.position = 
					Vector3.MoveTowards(transform.position, inFrontOfTVPosition, movementSpeed);
			}
		}
		// The static plane replaces the TV screen 4 s after Start.
		if(closeUpMovement == true && recordTime + 4 < Time.time){
			originalTVScreen.SetActive(false);
			staticPlane.SetActive(true);
		}
		if(closeUpMovement == true){
			if(transform.position.x >= -1220f){
				transform.position = 
					Vector3.MoveTowards(transform.position, inFrontOfTVPosition, movementSpeed);
				movementSpeed -= .005f;
			}
		}
		if(closeUpMovement == true){
			if(transform.position.x >= inFrontOfTVPosition.x && canBeginGame == false){
				closeUpMovement = false;
				staticPlane.SetActive(false);
				polarBearRender.SetActive(true);
				LRNLogo.SetActive(true);
				canBeginGame = true;
			}
		}
		if(polarBear.inFrontOfHouse == true && modelPolarBear.turnCamera == true){
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (0f, 0f, 0), .45f);
		}
		if(polarBear.inFrontOfHouse == true){
			// This compares the quaternion's y component, not an Euler angle, with zero. Once it
			// matches while the bear is in front of the house, cueCredits is raised for other
			// scripts. If checkCredits is set, the flag is cleared at the top of the next tick.
			if(transform.rotation.y == 0){
				cueCredits = true;
			}
		}
	}
}
