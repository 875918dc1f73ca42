using UnityEngine;

/// <summary>
/// Keeps the renderer's main texture as a MovieTexture and plays it.
/// </summary>
public class staticScript : MonoBehaviour
{
    public MovieTexture movie;
    // Start is called before the first frame update
    void Start()
    {
        // The cast throws unless the material's main texture is a MovieTexture.
        movie = (MovieTexture)GetComponent<Renderer>().material.mainTexture;
        movie.Play();
    }

    void FixedUpdate()
    {

    }
}
