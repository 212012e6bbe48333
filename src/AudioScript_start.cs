/*
 * Plays menu music when no run is active, fades it back in after a lost life, and fades it out
 * during a live run. MaxSound, the inspector volume captured in Awake, caps the fade-in.
 */
using UnityEngine;

public class AudioScript_start : MonoBehaviour {
	
	private float MaxSound;
	
	void Awake () {
		MaxSound=audio.volume;
		audio.Stop();
	}
	
	void Update () {
	
		if(PlayerBehaviour.inGame==false && audio.isPlaying==false){
			PlaySound();
		}
		
		if(PlayerBehaviour.inGame==true && PlayerBehaviour.lifeLoss==true && audio.volume<MaxSound) {
			PlaySound();
		}
		
		if(PlayerBehaviour.inGame==true && PlayerBehaviour.lifeLoss==false){
			StopSound();
		}
	}
	
	void PlaySound(){
		if(audio.isPlaying==false){
			audio.Play();
		}
		if(audio.volume<MaxSound){
			 audio.volume=audio.volume+0.01f;
		}
		else{
			audio.volume=MaxSound;
		}
	}
	
	void StopSound(){
		if(audio.volume>0){
			 // At 0.03 per frame, a volume of 0.5 fades to silence in about 17 frames.
			 audio.volume=audio.volume-0.03f;
		}
		else{
			audio.volume=0;
			audio.Stop();
		}
	}
}
