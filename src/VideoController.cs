using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(AudioSource))]

public class VideoController : MonoBehaviour {

    public MovieTexture movie;
    	
    // Use this for initialization
    void Start () {

        // Only video plays here, because this class never assigns a clip to the AudioSource.
        GetComponent<RawImage>().texture = movie;
        movie.Play();
    }
    
    // Update is called once per frame
    void Update () {
    }
}
