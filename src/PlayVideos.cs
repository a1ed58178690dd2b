/*
 * Shows a MovieTexture on this object's RawImage, plays its soundtrack through the required
 * AudioSource, and on any key press stops it and loads Menu.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (AudioSource))]

public class PlayVideos : MonoBehaviour {

    public MovieTexture movie;
    AudioSource audio;

    // Use this for initialization
    void Start()
    {
        GetComponent<RawImage>().texture = movie;
        audio = GetComponent<AudioSource>();             
        audio.clip = movie.audioClip;

        movie.Play();
        audio.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            movie.Stop();
            Application.LoadLevel("Menu");
        }
    }
}
