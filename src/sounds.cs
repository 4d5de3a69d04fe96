/*
 * Plays looping background music chosen at random from three clips. Each frame it pauses or
 * restarts the music according to the PlayerPrefs volume key.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))] 
public class sounds : MonoBehaviour {

    public AudioClip Music1, Music2, Music3;

	// Use this for initialization
	void Start () {

        // The result is 0, 1 or 2. A 0 falls through to Music3, so each clip has equal odds.
        int i = Random.Range(0, 3);

        if (i == 1)
        {
            GetComponent<AudioSource>().clip = Music1;
        }
        else if(i == 2)
        {
            GetComponent<AudioSource>().clip = Music2;
        }
        else
        {
            GetComponent<AudioSource>().clip = Music3;
        }

        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
    }
	
	// Update is called once per frame
	void Update () {
        // A missing volume key reads as 0 with GetInt, so the music stays paused until some code
        // stores a nonzero value.
        if (PlayerPrefs.GetInt("volume") == 0)
        {
            GetComponent<AudioSource>().Pause();
        }
        else if(GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = true;
        }
        
    }

}
