/*
 * Makes the rectangle image fully transparent at start. Once fadeIn is set, alpha rises 0.0025 per
 * physics step, reaching opaque after 400 steps, which is eight seconds at a 0.02 s step.
 */
using UnityEngine;
using UnityEngine.UI;

public class titleCard : MonoBehaviour
{
    public Image thisRectangle;
    public Color tempColor;
    public bool fadeIn;
    // Start is called before the first frame update
    void Start()
    {
        tempColor = thisRectangle.color;
        tempColor.a = 0f;
        thisRectangle.color = tempColor;
        thisRectangle.enabled = true;
        fadeIn = false;
    }

    void FixedUpdate()
    {
        thisRectangle.color = tempColor;
        if (fadeIn)
        {
            tempColor.a += 0.0025f;
        }
    }
}
