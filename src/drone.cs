/*
 * While Energy remains, follows the mouse projected 10 units in front of the main camera. Holding
 * the left button lights the Halo and turns the bar fill yellow. Energy drains by 0.2 per step
 * while held and by 0.08 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class drone : MonoBehaviour {
    public Vector3 temp;
    public bool canLoseEnergy;
    public float Energy;
    public Slider energyBar;
    public Image Fill;

    void Start() {
        canLoseEnergy = true;
        Energy = 1000;
    }

    void FixedUpdate() {
        temp = Input.mousePosition;
        temp.z = 10f;
        if(Energy > 0) {
            transform.position = Camera.main.ScreenToWorldPoint(temp);
        }    
        if(Input.GetKey(KeyCode.Mouse0) && Energy > 0) {
            Behaviour halo = (Behaviour)GetComponent("Halo");
            halo.enabled = true;
            Fill.color = Color.yellow;
        } else {
            Behaviour halo = (Behaviour)GetComponent("Halo");
            halo.enabled = false;
            Fill.color = Color.green;
        }


        //Energy bar control
        if(canLoseEnergy && Energy > 0) {
            if(Input.GetKey(KeyCode.Mouse0)) {
                Energy -= .2f;
            } else {
                Energy -= .08f;
            }
        }
        // The bar shows Energy divided by 10, so a full 1000 reads 100. Idle drain empties it in
        // 12500 steps.
        energyBar.value = Energy / 10;
    }
}
