/*
 * Drives a wolf through idle turning at home, walking back home, chasing the bear, and a timed
 * shake-then-lunge attack. All of this runs from FixedUpdate and only while the hit box's damage
 * is below 5. wolfTerritory sets idle and runTowards from whether the bear is inside the
 * territory. Idle at originalPosition, the wolf faces one of eight random headings, four seconds
 * each; idle elsewhere, it walks home. When chasing, it closes in until the bear is within 5 units
 * on both axes, then runs an attack cycle timed from recordTime.
 */
using UnityEngine;

public class wolfBehaviour : MonoBehaviour
{
    /// <summary>
    /// True during the shake before a lunge; the vertical jitter at the top of FixedUpdate runs on
    /// it.
    /// </summary>
    public bool charging;
    public bool lunging;
    /// <summary>
    /// Vertical offset for the shake. It swaps between 0.2 and -0.2 each step, so the wolf bobs in
    /// place without drifting. The exact float comparisons hold because only these two literals are
    /// ever assigned.
    /// </summary>
    public float chargingNumber;
    Animator animator;
    public bool idle;
    public bool runTowards;
    /// <summary>
    /// Index 0 to 7: Random.Range with int arguments excludes its upper bound. Each index maps to
    /// one z angle in FixedUpdate.
    /// </summary>
    public float idleFacingDirection;
    /// <summary>
    /// Shared timer. When idle at home it marks the start of the current four-second heading;
    /// during an attack it marks the start of the shake. The two uses overwrite each other.
    /// </summary>
    public float recordTime;
    public float rotationSpeed;
    /// <summary>
    /// Home position captured in Start. Idle counts as at rest only when the wolf is exactly here.
    /// </summary>
    public Vector3 originalPosition;
    public GameObject polarBear;
    public GameObject hitBox;
    public float targetRotation;
    /// <summary>
    /// These flags change only when the two positions differ on that axis, so an exact tie keeps
    /// the previous value.
    /// </summary>
    public bool withinXRange;
    public bool withinYRange;
    /// <summary>
    /// When true, the next attack step starts a new cycle by resetting recordTime. It is set again
    /// at the end of each lunge and whenever the wolf is idle.
    /// </summary>
    public bool startShaking;
    /// <summary>
    /// Bear position captured late in the shake; the lunge heads there rather than following the
    /// bear.
    /// </summary>
    public Vector3 polarBearPreviousPosition;
    // Start is called before the first frame update
    void Start()
    {
        charging = false;
        lunging = false;
        chargingNumber = 0.2f;
        animator = GetComponent<Animator>();
        idle = true;
        runTowards = false;
        idleFacingDirection = Random.Range(0, 8);
        recordTime = Time.time;
        rotationSpeed = 2.5f;
        originalPosition = this.transform.position;
        withinXRange = false;
        withinYRange = false;
        startShaking = true;
    }

    void FixedUpdate()
    {
        // At 5 or more damage this script stops moving, turning or reanimating the wolf, leaving
        // it in its last state.
        if(hitBox.GetComponent<hitBoxScript>().damage < 5)
        {
            if (charging)
            {
                if (chargingNumber == 0.2f)
                {
                    chargingNumber = -0.2f;
                }
                else if (chargingNumber == -0.2f)
                {
                    chargingNumber = 0.2f;
                }
                transform.position = new Vector3(transform.position.x, transform.position.y + chargingNumber, transform.position.z);
            }
            if (idle && transform.position == originalPosition)
            {
                animator.SetBool("onAlert", false);
                animator.speed = 1;
                // For four seconds from recordTime the wolf turns toward the chosen heading at
                // rotationSpeed, 2.5 degrees per step. After that a new heading is drawn and the
                // timer restarts.
                if (recordTime + 4 >= Time.time)
                {
                    if (idleFacingDirection == 0)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), rotationSpeed);
                    }
                    if (idleFacingDirection == 1)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 45)), rotationSpeed);
                    }
                    if (idleFacingDirection == 2)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -45)), rotationSpeed);
                    }
                    if (idleFacingDirection == 3)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 180)), rotationSpeed);
                    }
                    if (idleFacingDirection == 4)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 135)), rotationSpeed);
                    }
                    if (idleFacingDirection == 5)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -135)), rotationSpeed);
                    }
                    if (idleFacingDirection == 6)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 90)), rotationSpeed);
                    }
                    if (idleFacingDirection == 7)
                    {
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -90)), rotationSpeed);
                    }
                }

                if (recordTime + 4 < Time.time)
                {
                    idleFacingDirection = Random.Range(0, 8);
                    recordTime = Time.time;
                }
            }

            // Walks home at 0.055 per step with the alert animation at half speed. MoveTowards
            // lands exactly on originalPosition, which moves the wolf into the branch above on the
            // next step.
            if (idle && transform.position != originalPosition)
            {
                animator.SetBool("onAlert", true);
                animator.speed = 0.5f;
                targetRotation = Mathf.Atan2(originalPosition.y - transform.position.y, originalPosition.x - transform.position.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, targetRotation + 90)), 8);
                transform.position = Vector3.MoveTowards(transform.position, originalPosition, 0.055f);

            }
            if (idle)
            {
                // Scale above 3, left over from a lunge, shrinks by 0.08 per step, and scale below
                // 3 snaps to 3. The same clamp appears in the chase and shake branches.
                if (transform.localScale.x < 3)
                {
                    transform.localScale = new Vector3(3, 3, 1);
                }
                if (transform.localScale.x > 3)
                {
                    transform.localScale -= new Vector3(.08f, .08f, 0);
                }
                // Leaving the territory ends any shake or lunge in progress, and the next cycle
                // starts with its shake.
                charging = false;
                lunging = false;
                startShaking = true;
            }
            if (!idle && runTowards)
            {
                animator.SetBool("onAlert", true);
                if (!charging && !lunging)
                {
                    // Before an attack starts, the wolf turns toward the bear at 9 degrees per
                    // step.
                    targetRotation = Mathf.Atan2(polarBear.transform.position.y - transform.position.y, polarBear.transform.position.x - transform.position.x) * Mathf.Rad2Deg;
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, targetRotation + 90)), 9);
                    if (transform.localScale.x < 3)
                    {
                        transform.localScale = new Vector3(3, 3, 1);
                    }
                    if (transform.localScale.x > 3)
                    {
                        transform.localScale -= new Vector3(.08f, .08f, 0);
                    }
                }
                // Each axis is checked on its own, so the range is a 5-unit square, not a circle.
                // A bear 4 right and 4 up counts as in range although it is about 5.66 units away.
                if (polarBear.transform.position.x > transform.position.x)
                {
                    if (polarBear.transform.position.x - transform.position.x <= 5)
                    {
                        withinXRange = true;
                    }
                    else
                    {
                        withinXRange = false;
                    }
                }
                if (transform.position.x > polarBear.transform.position.x)
                {
                    if (transform.position.x - polarBear.transform.position.x <= 5)
                    {
                        withinXRange = true;
                    }
                    else
                    {
                        withinXRange = false;
                    }
                }
                if (polarBear.transform.position.y > transform.position.y)
                {
                    if (polarBear.transform.position.y - transform.position.y <= 5)
                    {
                        withinYRange = true;
                    }
                    else
                    {
                        withinYRange = false;
                    }
                }
                if (transform.position.y > polarBear.transform.position.y)
                {
                    if (transform.position.y - polarBear.transform.position.y <= 5)
                    {
                        withinYRange = true;
                    }
                    else
                    {
                        withinYRange = false;
                    }
                }
                // Out of range, the wolf walks toward the bear at 0.12 per step, but not once an
                // attack has begun.
                if (withinXRange == false || withinYRange == false)
                {
                    if (!charging && !lunging)
                    {
                        animator.SetBool("isLunging", false);
                        animator.speed = 1;
                        transform.position = Vector3.MoveTowards(transform.position, polarBear.transform.position, 0.12f);
                    }
                }
                // Charging or lunging keeps the attack running even if the bear moves out of
                // range. Each cycle, measured from recordTime: 0 to 1 s shake while facing the
                // bear; 0.8 to 0.9 s store the bear's position; 1 to 1.5 s lunge toward it; after
                // that the cycle rearms.
                if ((withinXRange && withinYRange) || charging || lunging)
                {
                    animator.SetBool("isLunging", true);

                    if (startShaking)
                    {
                        // charging is cleared here and set again by the shake block below in the
                        // same step.
                        animator.speed = 0;
                        recordTime = Time.time;
                        charging = false;
                        startShaking = false;
                    }
                    // At a 0.02 s step this window spans several steps, and the last one inside it
                    // wins. If no step falls inside, the lunge uses the previously stored
                    // position.
                    if (!startShaking && recordTime + 0.8f < Time.time && recordTime + 0.9f >= Time.time)
                    {
                        polarBearPreviousPosition = polarBear.transform.position;
                    }
                    if (!startShaking && recordTime + 1f >= Time.time)
                    {
                        animator.speed = 0;
                        charging = true;
                        lunging = false;
                        if (transform.localScale.x < 3)
                        {
                            transform.localScale = new Vector3(3, 3, 1);
                        }
                        if (transform.localScale.x > 3)
                        {
                            transform.localScale -= new Vector3(.08f, .08f, 0);
                        }

                        targetRotation = Mathf.Atan2(polarBear.transform.position.y - transform.position.y, polarBear.transform.position.x - transform.position.x) * Mathf.Rad2Deg;
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(new Vector3(0, 0, targetRotation + 90)), 9);
                    }
                    // The lunge moves 0.4 per step. At a 0.02 s step that is about 25 steps, or up
                    // to 10 units, and movement stops once the wolf reaches the stored point.
                    if (!startShaking && recordTime + 1f < Time.time && recordTime + 1.5f >= Time.time && transform.position != polarBearPreviousPosition)
                    {
                        animator.speed = 1;
                        charging = false;
                        lunging = true;
                        transform.position = Vector3.MoveTowards(transform.position, polarBearPreviousPosition, 0.4f);
                    }
                    // Scale grows by 0.08 per step for about 0.25 s, roughly 12 steps to about
                    // 3.96, then shrinks the same way over the next 0.25 s.
                    if (!startShaking && recordTime + 1f < Time.time && recordTime + 1.25f >= Time.time)
                    {
                        transform.localScale += new Vector3(0.08f, 0.08f, 0);
                    }
                    if (!startShaking && recordTime + 1.25 < Time.time && recordTime + 1.5f >= Time.time)
                    {
                        transform.localScale -= new Vector3(0.08f, 0.08f, 0);
                    }
                    // The condition reads as (past 1.5 s) or (inside the lunge window and already
                    // on the stored point). Either way the animator pauses and startShaking
                    // rearms, so the next step in range starts a fresh shake.
                    if (!startShaking && recordTime + 1.5f < Time.time || (!startShaking && recordTime + 1f < Time.time && recordTime + 1.5f >= Time.time && transform.position == polarBearPreviousPosition))
                    {
                        animator.speed = 0;
                        lunging = false;
                        startShaking = true;
                    }
                }
            }
        }
    }
}
