using UnityEngine;

public enum Clip //imports sound  stored in the project 
{
	slade, tap
}

public class SoundManager : MonoBehaviour //controls in-game sound
{	
	public static SoundManager instance;    
    AudioSource[] sound;
    // Use this for initialization
    void Start() {
		// PlaySound called before Start runs finds sound still null.
		instance = GetComponent<SoundManager> (); //starts the sound manager
		sound = GetComponents<AudioSource> ();
	}

    public void PlaySound(Clip audioClip) //plays the stored soundfiles path
    {
		// The enum value indexes the AudioSource components in order, so slade needs the first and
		// tap the second.
		sound [(int)audioClip].Play ();
	}

    // Update is called once per frame
    void Update () {
		
	}
}
