/*
 * Moves a ship back and forth between startingPoint and endingPoint at 0.3 units per physics step,
 * turning it toward rotation1 on the way out and rotation2 on the way back. Arrival at either end,
 * tested with Vector3 equality, swaps moveUp and moveDown. Since both flags start false, the ship
 * must begin exactly on startingPoint or it never moves.
 */
using UnityEngine;

public class shipMovements2 : MonoBehaviour
{
    public GameObject rotation1;
    public GameObject rotation2;
    public GameObject ship;
    public GameObject startingPoint;
    public GameObject endingPoint;
    public bool moveUp;
    public bool moveDown;
    void Start()
    {
        moveUp = false;
        moveDown = false;
    }

    void FixedUpdate()
    {
        if (ship.transform.position == startingPoint.transform.position)
        {
            moveUp = true;
            moveDown = false;
        }
        if (moveUp)
        {
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, endingPoint.transform.position, 0.3f);
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation1.transform.rotation, 9);
        }
        if (ship.transform.position == endingPoint.transform.position)
        {
            moveUp = false;
            moveDown = true;
        }
        if (moveDown)
        {
            ship.transform.position = Vector3.MoveTowards(ship.transform.position, startingPoint.transform.position, 0.3f);
            ship.transform.rotation = Quaternion.RotateTowards(ship.transform.rotation, rotation2.transform.rotation, 9);
        }
    }
}
