/*
 * Plays gameplay music while a run is live, choosing one of two clips at random and not repeating
 * the last one. Pitch ramps up from zero when play starts and down to zero after a lost life. It
 * polls PlayerBehaviour's static flags each frame and stops when audio is paused or no run is
 * active.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public  AudioClip musica1;
	public  AudioClip musica2;
	public  int soundSellected;
	public  int soundAnterior;
	
	void Start () {
		soundAnterior=0;
		audio.pitch=0;
	}
	void Update () {
		if(AudioListener.pause==false){
			if(PlayerBehaviour.inGame==true){
			
				if(PlayerBehaviour.lifeLoss==false){
					if(audio.isPlaying==false){
						soundSellect();
						// A repeated pick is not played. isPlaying stays false, so the next frame
						// picks again.
						if(soundAnterior==soundSellected){
							soundSellect();
						}
						else{
							audio.Play();
							soundAnterior=soundSellected;
						}
					}
					// Pitch rises 0.01 per frame, so going from 0 to 1 takes about 100 frames.
					if(audio.pitch<1){
						audio.pitch=audio.pitch+0.01f;
					}
					else{
						audio.pitch=1;
					}
				}
	
				if(PlayerBehaviour.lifeLoss==true){
					if(audio.pitch>0){
						audio.pitch=audio.pitch-0.01f;
					}
					else{
						audio.pitch=0;
						audio.Stop();
					}	
				}
			}
			else{
				audio.Stop();
			}
		}
		else{
			audio.Stop();
		}
	}
	
	public void soundSellect(){
		soundSellected = Random.Range (1, 3);
		if(soundSellected==1){
			audio.clip=musica1;
		}
		if(soundSellected==2){
			audio.clip=musica2;
		}
		if(soundSellected==3){
			soundSellect ();
		}
	}
}
