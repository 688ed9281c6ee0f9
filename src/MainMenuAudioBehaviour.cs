using UnityEngine;

public class MainMenuAudioBehaviour : MonoBehaviour {

	public AudioClip otherClip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// When the starting clip ends, otherClip takes over and loops, so this branch fires once.
		if(!audio.isPlaying)
		{

			audio.clip = otherClip;
			audio.loop = true;
			audio.Play();
		}
	}
}
