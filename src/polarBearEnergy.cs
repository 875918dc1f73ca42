/*
 * Drains the bear's energy every physics step once the game has begun. The rate depends on whether
 * the bear is moving, swimming or holding LeftControl, and the bar fill is tinted to match.
 * Draining stops for good once the bear reaches the den. Movement comes from polarBear's static
 * isMovingForward, and swimming and den state from the polarBear on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class polarBearEnergy : MonoBehaviour
{

    public Vector3 temp;
    public bool canLoseEnergy;
    /// <summary>
    /// Starts at 1000. The bar shows Energy / 10, so a full bar reads 100.
    /// </summary>
    public float Energy;
    public Slider energyBar;
    public Image Fill;
    public float hunger;
    public Slider hungerBar;
    public Image hungerFill;
    public Color orange;
    public static bool beginGame;

    // Start is called before the first frame update
    void Start()
    {
        canLoseEnergy = true;
        Energy = 1000;
        hunger = 0;
        orange = new Color(1f, 0.6f, 0f, 1f);
        beginGame = false;
    }

    void FixedUpdate()
    {
        // The check comes before the subtraction, so Energy can end one step's cost below zero.
        if (canLoseEnergy == true && Energy > 0 && openingCamMovement.canBeginGame == true)
        {

            // Walking costs 0.15 per step, about 6667 steps from full, and LeftControl doubles it.
            // Swimming doubles both rates again.
            if (polarBear.isMovingForward == true && GetComponent<polarBear>().isSwimming == false)
            {
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    Energy -= 0.3f;
                    Fill.color = orange;
                }
                else
                {
                    Energy -= 0.15f;
                    Fill.color = Color.yellow;
                }
            }
            else if (polarBear.isMovingForward == true && GetComponent<polarBear>().isSwimming == true)
            {
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    Energy -= 0.6f;
                    Fill.color = Color.red;
                }
                else
                {
                    Energy -= 0.3f;
                    Fill.color = orange;
                }
            }
            else
            {
                // Standing still costs 0.02 per step.
                Energy -= 0.02f;
                Fill.color = Color.green;
            }
        }
        // Updated even when draining has stopped, so the bar always matches Energy.
        energyBar.value = Energy / 10;
        if (GetComponent<polarBear>().atDen == true)
        {
            canLoseEnergy = false;
        }


    }
}
