/*
 * Controls the player bear. Update reads the arrow keys and space into a direction, a target angle
 * and a sprint state, and runs the level clock and the death checks. FixedUpdate moves and turns
 * the bear, sets its size and speed from belly, applies the oil tint and fades the den blackout.
 * Trigger and collision callbacks feed this state: eating raises belly, water, wolf and parent
 * zones are counted on enter and exit, oil darkens and slows the bear, and the den starts the
 * blackout. Most gameplay halts while freeze, canBlackOut or the static inFrontOfHouse is set.
 */
using UnityEngine;

public class polarBear : MonoBehaviour
{
    /// <summary>
    /// Scratch copy of the position that FixedUpdate offsets and writes back.
    /// </summary>
    public Vector3 targetPosition;
    public float targetRotation;
    public float speed;
    /// <summary>
    /// Sprint factor: 1 normally, 1.75 for 1.5 s after space is pressed while moving.
    /// </summary>
    public float moveMovementSpeedModifier;
    public float swimmingSpeedModifier;
    /// <summary>
    /// Set in FixedUpdate from belly: 0.7 when empty, rising by 0.1 per whole belly up to 1 at
    /// belly 3 or more.
    /// </summary>
    public float bellySpeedModifier;
    public bool isSwimming;
    public bool atDen;
    public bool onSmallIce;
    /// <summary>
    /// Food eaten: seals and cubs add 1 and full trash adds 0.25, but FixedUpdate only matches
    /// whole values.
    /// </summary>
    public float belly;
    Animator animator;
    public bool canMove;
    public float verticalMovement;
    public float horizontalMovement;
    /// <summary>
    /// Static; true while one of the eight accepted arrow combinations is held. polarBearEnergy
    /// reads it.
    /// </summary>
    public static bool isMovingForward;
    public GameObject blackOut;
    public Color blackOutColor;
    public bool canBlackOut;
    public Color redDeadColor;
    public GameObject blackBackground;
    /// <summary>
    /// Number of Water triggers currently overlapped, so swimming ends only after the last one is
    /// left.
    /// </summary>
    public int waterColliderCount;
    public bool canRotate;
    /// <summary>
    /// Target z angle for the held direction: 0 up, 90 left, 180 down, -90 right, with diagonals
    /// halfway between.
    /// </summary>
    public float rotateZDegree;
    /// <summary>
    /// Maximum degrees turned per fixed step. It resets to 5 on any arrow press or release, then
    /// grows.
    /// </summary>
    public float rotationSpeed;
    public float recordTimeForRotation;
    public SpriteRenderer spriteRenderer;
    public Color color;
    public float recordTimeForFastness;
    public bool canGoFast;
    public bool munchingSound;
    /// <summary>
    /// Count of wolfTerritory triggers the bear is inside; any value above 0 sets wolfEntranceHowl.
    /// </summary>
    public float wolfTerritoryNumber;
    public bool wolfEntranceHowl;
    public bool parentGrowl;
    /// <summary>
    /// True until the first frame the game may begin, when currentLevelTime is stamped once.
    /// </summary>
    public bool recordLevelBeginTime;
    public float currentLevelTime;
    /// <summary>
    /// Set on death; stops input, movement and animation and enables the screen wipe checks.
    /// </summary>
    public bool freeze;
    public GameObject thisLevel;
    /// <summary>
    /// Set together with the level start time; the red death overlay is shown only once it is true.
    /// </summary>
    public bool redOver;
    public static bool destroyIt;
    public static bool screenWipe;
    /// <summary>
    /// Time of a damage or oil death; screenWipe and destroyIt follow 3 and 4 s after it.
    /// </summary>
    public float maxDamageRecordTime;
    /// <summary>
    /// Cleared on a damage or oil death, so the timeout side of the wipe checks no longer applies.
    /// </summary>
    public bool canKillDueToTime;
    public float TimeSpentSwimming;
    public bool angryParent;
    public float parentAreaNumber;
    /// <summary>
    /// Movement factor lowered by oil, from 1 down to about 0.5.
    /// </summary>
    public float oilModifier;
    /// <summary>
    /// Static copy of the tint's red channel: 1 when clean, falling toward 0 in oil.
    /// </summary>
    public static float polarOilLevel;
    public static bool inFrontOfHouse;
    /// <summary>
    /// Set in Start; the den only ends the level 8 s after this time.
    /// </summary>
    public float recordTimeForBlackOut;
    /// <summary>
    /// One-shot flag so the first FixedUpdate clears inFrontOfHouse.
    /// </summary>
    public bool checkHouse;
    public GameObject hitBox;

    void awake()
    {
    }

    /// <summary>
    /// Statics are reset here too, because static fields keep their values across scene loads.
    /// </summary>
    void Start()
    {
        inFrontOfHouse = false;
        checkHouse = true;
        speed = 0.17f;
        moveMovementSpeedModifier = 1;
        swimmingSpeedModifier = 1;
        oilModifier = 1;
        atDen = false;
        onSmallIce = false;
        isSwimming = false;
        animator = GetComponent<Animator>();
        canMove = false;
        isMovingForward = false;
        // Takes the overlay's colour with alpha 0, so the den fade starts from fully transparent.
        blackOutColor = blackOut.GetComponent<SpriteRenderer>().color;
        blackOutColor.a = 0;
        blackOut.GetComponent<SpriteRenderer>().color = blackOutColor;
        canRotate = true;
        rotationSpeed = 5;
        canBlackOut = false;
        bellySpeedModifier = 0.7f;
        spriteRenderer = GetComponent<SpriteRenderer>();
        // White means untinted; oil subtracts from each channel of this colour.
        color = new Color(1, 1, 1, 1);
        canGoFast = false;
        munchingSound = false;
        wolfEntranceHowl = false;
        parentGrowl = false;
        redDeadColor = new Color(1f, 0f, 0f, 0.45f);
        recordLevelBeginTime = true;
        freeze = false;
        redOver = false;
        destroyIt = false;
        screenWipe = false;
        maxDamageRecordTime = 0;
        canKillDueToTime = true;
        angryParent = false;
        parentAreaNumber = 0;
        wolfTerritoryNumber = 0;
        polarOilLevel = 1;
        recordTimeForBlackOut = Time.time;
        belly = 0;
        TimeSpentSwimming = 0;
    }
    void Update()
    {
        // After death, raises screenWipe and then destroyIt one second later. For a timeout death
        // that is 238.5 and 239.5 s after level start, 3 and 4 s after the 235.5 s timeout. For a
        // damage or oil death it is 3 and 4 s after maxDamageRecordTime. && binds before ||, so
        // each side of the || is tested as its own group.
        if (canBlackOut == false && inFrontOfHouse == false)
        {
            //Screen Wipe Script
            if (freeze == true && (((currentLevelTime + 238.5f) < Time.timeSinceLevelLoad) && canKillDueToTime == true || (hitBox.GetComponent<hitBoxScript>().damage >= 5f || spriteRenderer.color.r <= 0f) && maxDamageRecordTime + 3f < Time.time))
            {
                screenWipe = true;
            }
            //destroy everything script
            if (freeze == true && (((currentLevelTime + 239.5f) < Time.timeSinceLevelLoad) && canKillDueToTime == true || (hitBox.GetComponent<hitBoxScript>().damage >= 5f || spriteRenderer.color.r <= 0f) && maxDamageRecordTime + 4f < Time.time))
                {
                    destroyIt = true;
                }
        }
            // Gameplay runs only after the opening camera allows a start, and while the bear is
            // alive, not fading out and not at the house.
            if (openingCamMovement.canBeginGame == true && freeze == false && canBlackOut == false && inFrontOfHouse == false)
        {
            if (recordLevelBeginTime == true && freeze == false)
            {
                currentLevelTime = Time.timeSinceLevelLoad;
                recordLevelBeginTime = false;
                redOver = true;
            }

            // Three ways to die: 235.5 seconds after the clock starts (not on levels 5 and 6),
            // hitbox damage of 5 or more, or the oil tint reaching red 0.
            if ((((currentLevelTime + 235.5f) < Time.timeSinceLevelLoad) == true) && recordLevelBeginTime == false && !(levelController.thisLevel == 5 || levelController.thisLevel == 6) || hitBox.GetComponent<hitBoxScript>().damage >= 5f || spriteRenderer.color.r <= 0f)
            {
                // Only the first pass shows the overlay. Once freeze is true this whole block
                // stops running.
                if (freeze == false && redOver == true)
                {
                    blackOut.SetActive(true);
                    blackOut.GetComponent<SpriteRenderer>().color = redDeadColor;
                    // If a timeout coincides with damage or oil, the damage path is taken and the
                    // wipe waits on maxDamageRecordTime.
                    if (hitBox.GetComponent<hitBoxScript>().damage >= 5f || spriteRenderer.color.r <= 0f)
                    {
                        maxDamageRecordTime = Time.time;
                        canKillDueToTime = false;
                    }
                    freeze = true;
                }
            }

            //Controls
            if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.LeftArrow) == false && Input.GetKey(KeyCode.RightArrow) == false)
            {
                canMove = true;
                horizontalMovement = 0;
                verticalMovement = speed;
                rotateZDegree = 0;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow) == false)
            {
                canMove = true;
                horizontalMovement = -speed;
                verticalMovement = speed;
                rotateZDegree = 45;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.LeftArrow) == false && Input.GetKey(KeyCode.RightArrow))
            {
                canMove = true;
                horizontalMovement = speed;
                verticalMovement = speed;
                rotateZDegree = -45;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) == false && Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) == false && Input.GetKey(KeyCode.RightArrow) == false)
            {
                canMove = true;
                horizontalMovement = 0;
                verticalMovement = -speed;
                rotateZDegree = 180;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) == false && Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow) == false)
            {
                canMove = true;
                horizontalMovement = -speed;
                verticalMovement = -speed;
                rotateZDegree = 135;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) == false && Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) == false && Input.GetKey(KeyCode.RightArrow))
            {
                canMove = true;
                horizontalMovement = speed;
                verticalMovement = -speed;
                rotateZDegree = -135;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) == false && Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow) == false)
            {
                canMove = true;
                horizontalMovement = -speed;
                verticalMovement = 0;
                rotateZDegree = 90;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else if (Input.GetKey(KeyCode.UpArrow) == false && Input.GetKey(KeyCode.DownArrow) == false && Input.GetKey(KeyCode.LeftArrow) == false && Input.GetKey(KeyCode.RightArrow))
            {
                canMove = true;
                horizontalMovement = speed;
                verticalMovement = 0;
                rotateZDegree = -90;
                canRotate = true;
                animator.SetBool("isWalking", true);
                isMovingForward = true;
            }
            else
            {
                canMove = false;
                verticalMovement = 0;
                horizontalMovement = 0;
                canRotate = false;
                animator.SetBool("isWalking", false);
                isMovingForward = false;
            }

            // Example: 0.17 × 1.75 gives 0.2975 per step before the other modifiers. canGoFast
            // blocks a new sprint until the 1.5 s window ends.
            if (isMovingForward == true && Input.GetKeyDown(KeyCode.Space) && canGoFast == false)
            {
                moveMovementSpeedModifier = 1.75f;
                animator.speed = 1.75f;
                recordTimeForFastness = Time.time;
                canGoFast = true;
            }
            // Runs every frame, so once the window has passed it keeps forcing the modifier and
            // animation speed back to 1.
            if (recordTimeForFastness + 1.5f < Time.time)
            {
                moveMovementSpeedModifier = 1;
                animator.speed = 1;
                canGoFast = false;
            }
            // Comes after the reset so that an idle bear's animation plays at half speed rather
            // than 1.
            if (isMovingForward == false)
            {
                animator.speed = 0.5f;
            }

            //Control Checks
            if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
            {
                recordTimeForRotation = Time.time;
                rotationSpeed = 5;
            }
            if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                recordTimeForRotation = Time.time;
                rotationSpeed = 5;
            }

        }

    }

    void FixedUpdate()
    {
        // Clears the static house flag once on the first physics step.
        if (checkHouse == true)
        {
            inFrontOfHouse = false;
            checkHouse = false;
        }
        // The tint is written every step so oil darkening shows, and polarOilLevel mirrors its red
        // channel.
        spriteRenderer.color = color;
        polarOilLevel = spriteRenderer.color.r;

        if (freeze == true || canBlackOut == true || inFrontOfHouse == true)
        {
            animator.speed = 0f;
        }
        if (freeze == false && canBlackOut == false && inFrontOfHouse == false)
        {
           

            // Example: holding up with belly 0, no water and no oil gives 0.17 × 1 × 1 × 0.7 × 1 =
            // 0.119 units per fixed step. Swimming halves that to 0.0595.
            if (canMove == true)
            {
                //this is the horizonal movement stuff lol
                targetPosition = transform.position;
                targetPosition.x += horizontalMovement * moveMovementSpeedModifier * swimmingSpeedModifier * bellySpeedModifier * oilModifier;
                targetPosition.y += verticalMovement * moveMovementSpeedModifier * swimmingSpeedModifier * bellySpeedModifier * oilModifier;
                transform.position = targetPosition;
            }
            if (canRotate == true)
            {
                Vector3 rotationVector = new Vector3(0, 0, rotateZDegree);
                // After 0.05 s since the last arrow change, turning speed grows 6% per step: 5,
                // 5.3, 5.618 and so on. RotateTowards never overshoots the target angle.
                if (Time.time - recordTimeForRotation > 0.05f)
                {
                    rotationSpeed *= 1.06f;
                }

                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(rotationVector), rotationSpeed);
            }

            // Width grows by 0.6 per whole belly. A value such as 1.25 matches no branch, so the
            // previous scale and modifier stay in place.
            if (belly == 0)
            {
                transform.localScale = new Vector3(4.7f, 6.5f, 0);
                bellySpeedModifier = 0.7f;
            }
            if (belly == 1)
            {
                transform.localScale = new Vector3(5.3f, 6.5f, 0);
                bellySpeedModifier = 0.8f;
            }
            if (belly == 2)
            {
                transform.localScale = new Vector3(5.9f, 6.5f, 0);
                bellySpeedModifier = 0.9f;
            }
            if (belly == 3)
            {
                transform.localScale = new Vector3(6.5f, 6.5f, 0);
                bellySpeedModifier = 1f;
            }
            if (belly == 4)
            {
                transform.localScale = new Vector3(7.1f, 6.5f, 0);
                bellySpeedModifier = 1f;
            }
            if (belly == 5)
            {
                transform.localScale = new Vector3(7.7f, 6.5f, 0);
                bellySpeedModifier = 1f;
            }
            if (belly >= 6)
            {
                transform.localScale = new Vector3(8.3f, 6.5f, 0);
                bellySpeedModifier = 1f;
            }


            // Swimming is cleared only with no water overlapped. OnTriggerStay2D sets it while the
            // bear is inside.
            if (waterColliderCount == 0)
            {
                swimmingSpeedModifier = 1;
                isSwimming = false;
                animator.SetBool("isSwimming", false);
            }

            if (wolfTerritoryNumber > 0)
            {
                wolfEntranceHowl = true;
            }
            if (wolfTerritoryNumber <= 0)
            {
                wolfEntranceHowl = false;
            }
        }
        // Runs even while frozen. The colour is assigned before alpha rises by 0.005, so the
        // overlay shows the previous step's value and reaches full alpha after about 200 steps.
        if (canBlackOut == true)
        {
            blackOut.SetActive(true);
            blackOut.GetComponent<SpriteRenderer>().color = blackOutColor;
            blackOutColor.a += 0.005f;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // A seal is destroyed on contact. A cub is not destroyed here but is marked isEaten on its
        // polarBearSub.
        if (col.gameObject.tag == "Seal")
        {
            belly += 1;
            munchingSound = true;
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == "Cub")
        {
            belly += 1;
            munchingSound = true;
            angryParent = true;
            parentGrowl = true;
            col.gameObject.GetComponent<polarBearSub>().isEaten = true;
        }

    }


    void OnTriggerEnter2D(Collider2D col)
    {
        // Level 5 needs belly 1 or more and other levels need belly 6 or more. Both also need 8 s
        // since Start.
        if (col.gameObject.tag == "Den" && belly >= 6 && levelController.thisLevel != 5 && recordTimeForBlackOut + 8 < Time.time)
        {
            canBlackOut = true;
            atDen = true;
        }
        if (col.gameObject.tag == "Den" && belly >= 1 && levelController.thisLevel == 5 && recordTimeForBlackOut + 8 < Time.time)
        {
            canBlackOut = true;
            atDen = true;
        }

        if (col.gameObject.tag == "Water")
        {
            // Counted rather than flagged, so overlapping water triggers do not end swimming
            // early.
            waterColliderCount += 1;
        }

        // A can feeds the bear only while fullTrash is true and is emptied on eating. Four cans
        // equal one seal.
        if (col.gameObject.tag == "Trash" && col.gameObject.GetComponent<trash>().fullTrash == true)
        {
            belly += 0.25f;
            munchingSound = true;
            col.gameObject.GetComponent<trash>().fullTrash = false;
        }

        if (col.gameObject.tag == "wolfTerritory")
        {
            wolfTerritoryNumber += 1;
        }
        if (col.gameObject.tag == "parentArea")
        {
            parentAreaNumber += 1;
        }
        // Sets the static flag, which pauses the gameplay block in Update and movement in
        // FixedUpdate.
        if(col.gameObject.tag == "fronthouse")
        {
            inFrontOfHouse = true;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "strayIce")
        {
            onSmallIce = true;
        }

        // Water halves speed unless the bear is also on stray ice. TimeSpentSwimming adds 0.01 per
        // stay callback for each water trigger.
        if (col.gameObject.tag == "Water" && onSmallIce == false)
        {
            swimmingSpeedModifier = 0.5f;
            isSwimming = true;
            TimeSpentSwimming += 0.01f;
            animator.SetBool("isSwimming", true);
        }
        else if (col.gameObject.tag == "Water" && onSmallIce == true)
        {
            swimmingSpeedModifier = 1f;
            isSwimming = false;
            animator.SetBool("isSwimming", false);
        }

        // Red starting at 1 reaches 0 after about 3334 stay callbacks, which is a death in Update.
        // oilModifier drops 0.0002 per callback until it is at or below 0.5, which takes about
        // 2500 callbacks.
        if (col.gameObject.tag == "Oil")
        {
            color.r -= 0.0003f;
            color.g -= 0.0003f;
            color.b -= 0.0003f;
            if (oilModifier > 0.5f)
            {
                oilModifier -= 0.0002f;
            }
        }

    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Mirrors the enter counters, so each count returns to 0 once every such trigger has been
        // left.
        if (col.gameObject.tag == "Water")
        {
            waterColliderCount -= 1;
        }
        if (col.gameObject.tag == "strayIce")
        {
            onSmallIce = false;
        }
        if (col.gameObject.tag == "wolfTerritory")
        {
            wolfTerritoryNumber -= 1;
        }
        if (col.gameObject.tag == "parentArea")
        {
            parentAreaNumber -= 1;
        }

    }


}
