using UnityEngine;

/// <summary>
/// Swaps in the empty sprite once fullTrash is cleared.
/// </summary>
public class trash : MonoBehaviour
{
    public bool fullTrash;
    public Sprite sprite;
    public SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        fullTrash = true;
    }

    void FixedUpdate()
    {
        if(!fullTrash)
        {
            spriteRenderer.sprite = sprite;
        }
    }
}
