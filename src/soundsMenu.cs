/*
 * Polls the volume setting every frame. It creates the key as 1 if absent and pauses at 0;
 * otherwise it starts Music1 looping whenever nothing is playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundsMenu : MonoBehaviour {

    public AudioClip Music1;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // On the frame that creates the key, playback does not start. The next frame's else branch
        // starts it.
        if (!PlayerPrefs.HasKey("volume"))
        {
            PlayerPrefs.SetInt("volume", 1);
        }
        else if (PlayerPrefs.GetInt("volume") == 0)
        {
            GetComponent<AudioSource>().Pause();
        }
        else {
            if (GetComponent<AudioSource>().isPlaying == false)
            {
                GetComponent<AudioSource>().clip = Music1;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().loop = true;
            }
        }

    }
}
