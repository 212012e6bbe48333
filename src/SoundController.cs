using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip sound_music;
	public AudioClip sound_over;

	public static bool isPlaying;

	public static SoundController instance;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		isPlaying = audio.isPlaying;
	}
	public static void playSound(soundsGame currentSound) {
		switch (currentSound) {
			case soundsGame.over:
			instance.audio.PlayOneShot(instance.sound_over);
			break;
				
		}
	}
	
}
