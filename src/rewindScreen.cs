using UnityEngine;

/// <summary>
/// Removes this object 2.8 seconds after it starts.
/// </summary>
public class rewindScreen : MonoBehaviour
{
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = Time.time;
    }

    void FixedUpdate()
    {
        if (timer + 2.8f < Time.time)
        {
            Destroy(this.gameObject);
        }
    }
}
