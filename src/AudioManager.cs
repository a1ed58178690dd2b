/*
 * Switches the music on this object's AudioSource to a clip chosen by the build index of each
 * newly loaded scene.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public int music;
    public int music_1;
    public int music_2;
    public int music_3;

    public AudioClip level1Music;
    public AudioClip level2Music;
    public AudioClip level3Music;

    AudioSource source;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Unity calls this after each scene load with its build index; indices other than 1, 2 and 3
    /// leave the current clip playing.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 1)
        {
            source.clip = level1Music;
            source.Play();
        }

        if (level == 2)
        {
            source.clip = level2Music;
            source.Play();
        }

        if (level == 3)
        {
            source.clip = level3Music;
            source.Play();
        }
    }
}
