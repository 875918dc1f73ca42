/*
 * Drives a ship sprite around a fixed loop of fourteen waypoints: it fades in at the start, fades
 * out at the last point and is placed back at the start. Each movementN flag is one leg. A leg
 * moves the ship 0.1 units per physics step toward targetN and turns it toward rotation2 on odd
 * legs and rotation1 on even legs. Arriving on targetN clears that flag and sets the next. All
 * checks run in order within one FixedUpdate, so a leg can hand off and the next leg can start in
 * the same step. The alpha lives in temp and is copied to the renderer at the top of each step, so
 * alpha changes show one step later.
 */
using UnityEngine;

public class shipMovements : MonoBehaviour
{
    /// <summary>
    /// Two reference objects whose rotations the ship alternates between on successive legs.
    /// </summary>
    public GameObject rotation1; 
    public GameObject rotation2;
    public GameObject ship; 
    public GameObject startingPoint;
    public GameObject target1;
    public GameObject target2;
    public GameObject target3;
    public GameObject target4;
    public GameObject target5;
    public GameObject target6;
    public GameObject target7;
    public GameObject target8;
    public GameObject target9;
    public GameObject target10;
    public GameObject target11;
    public GameObject target12;
    public GameObject target13;
    public GameObject target14;
    public bool movement1;    
    public bool movement2;    
    public bool movement3;    
    public bool movement4;    
    public bool movement5;    
    public bool movement6;    
    public bool movement7;    
    public bool movement8;    
    public bool movement9;    
    public bool movement10;    
    public bool movement11;    
    public bool movement12;    
    public bool movement13;    
    public bool movement14;
    /// <summary>
    /// True while the ship fades out at target14; cleared when the ship is put back on
    /// startingPoint.
    /// </summary>
    public bool returnToBeginning;
    /// <summary>
    /// Working copy of the ship's colour. Only its alpha is changed here, and FixedUpdate writes
    /// the whole colour to the SpriteRenderer each step.
    /// </summary>
    public Color temp;
    /// <summary>
    /// Time the current fade began: the fade-in at startingPoint or the fade-out at target14.
    /// </summary>
    public float recordTime;
    void Start()
    {
        movement1 = false;
        temp = ship.GetComponent<SpriteRenderer>().color;
        temp.a = 0.1f;
        recordTime = 0;
        returnToBeginning = false;
    }

    void FixedUpdate()
    {
        ship.GetComponent<SpriteRenderer>().color = temp;
        // Unity's Vector3 == is an approximate comparison. Every leg, including the first, depends
        // on the ship sitting exactly on startingPoint at some step, because all movement flags
        // start false. While the ship is on the point this block restarts the fade-in, and the
        // movement1 block below then carries the ship off it in the same step.
        if(ship.transform.position == startingPoint.transform.position)
        {
            temp.a = 0.01f;
            recordTime = Time.time;
            movement1 = true;
        }
        if (movement1)
        {
            // The first leg turns at 10 degrees per step, twice the rate of the later legs.
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 10);
            // The step's increase is elapsed seconds divided by 3, so the fade-in speeds up. At
            // 0.3 s after the start it adds 0.1 per step; at 0.6 s it adds 0.2.
            temp.a += (Time.time - recordTime) / 3;
            // MoveTowards never overshoots, so the ship lands exactly on target1 and the equality
            // test below can succeed. A target 2.5 units away takes 25 steps.
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target1.transform.position, 0.1f);
        }
        if(ship.transform.position == target1.transform.position)
        {
            movement1 = false;
            movement2 = true;
            // Snapping alpha to 1 ends the fade-in however far it overshot.
            temp.a = 1f;
        }
        if (movement2)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target2.transform.position, 0.1f);
        }
        if (ship.transform.position == target2.transform.position)
        {
            movement2 = false;
            movement3 = true;
        }
        if (movement3)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target3.transform.position, 0.1f);
        }
        if (ship.transform.position == target3.transform.position)
        {
            movement3 = false;
            movement4 = true;
        }
        if (movement4)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target4.transform.position, 0.1f);
        }
        if (ship.transform.position == target4.transform.position)
        {
            movement4 = false;
            movement5 = true;
        }
        if (movement5)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target5.transform.position, 0.1f);
        }
        if (ship.transform.position == target5.transform.position)
        {
            movement5 = false;
            movement6 = true;
        }
        if (movement6)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target6.transform.position, 0.1f);
        }
        if (ship.transform.position == target6.transform.position)
        {
            movement6 = false;
            movement7 = true;
        }
        if (movement7)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target7.transform.position, 0.1f);
        }
        if (ship.transform.position == target7.transform.position)
        {
            movement7 = false;
            movement8 = true;
        }
        if (movement8)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target8.transform.position, 0.1f);
        }
        if (ship.transform.position == target8.transform.position)
        {
            movement8 = false;
            movement9 = true;
        }
        if (movement9)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target9.transform.position, 0.1f);
        }
        if (ship.transform.position == target9.transform.position)
        {
            movement9 = false;
            movement10 = true;
        }
        if (movement10)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target10.transform.position, 0.1f);
        }
        if (ship.transform.position == target10.transform.position)
        {
            movement10 = false;
            movement11 = true;
        }
        if (movement11)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target11.transform.position, 0.1f);
        }
        if (ship.transform.position == target11.transform.position)
        {
            movement11 = false;
            movement12 = true;
        }
        if (movement12)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target12.transform.position, 0.1f);
        }
        if (ship.transform.position == target12.transform.position)
        {
            movement12 = false;
            movement13 = true;
        }
        if (movement13)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target13.transform.position, 0.1f);
        }
        if (ship.transform.position == target13.transform.position)
        {
            movement13 = false;
            movement14 = true;
        }
        if (movement14)
        {
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 5);
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, target14.transform.position, 0.1f);
        }
        // The returnToBeginning guard keeps this from firing again while the ship sits at target14
        // fading out. Firing again would reset recordTime and alpha every step.
        if (ship.transform.position == target14.transform.position && returnToBeginning == false)
        {
            movement14 = false;
            recordTime = Time.time;
            temp.a = 1f;
            returnToBeginning = true;
        }
        if (returnToBeginning && temp.a > 0)
        {
            // The fade-out subtracts the total time since recordTime each step, so it also speeds
            // up. At a 0.02 s step the removals are 0, 0.02, 0.04 and so on, and alpha 1 is gone
            // after about ten steps.
            temp.a -= (Time.time - recordTime);
        }
        // Moving the ship onto startingPoint with alpha 0.01 makes the start-point check fire on
        // the next step, which begins the loop again.
        if(temp.a <= 0 && returnToBeginning)
        {
            temp.a = 0.01f;
            returnToBeginning = false;
            ship.transform.position = startingPoint.transform.position;
        }
    }
}
