/*
 * Moves an obstacle along x, scaled by PlayerBehaviour.SpeedRate. Past x = -11 it is deactivated,
 * rockAlive is decremented, and ScoreValue is added to pontosPlayer unless a life was lost. The
 * killrocks flag removes every obstacle at once.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour {
	
	public float speed;
	public int ScoreValue;
	public bool isLife=false;
	
	void Update () {
		
		if(PlayerBehaviour.killrocks==true){
			gameObject.SetActive(false);
			PlayerBehaviour.rockAlive--;
		}
		
		// Obstacles marked isLife hold still until PlayerBehaviour.positionX is at or below -2.5.
		if(isLife==true){
			if(PlayerBehaviour.positionX<=-2.5){
				transform.position += new Vector3 (speed * PlayerBehaviour.SpeedRate, 0, 0) * Time.deltaTime;
			}
			else{
				transform.position += new Vector3 (0 * PlayerBehaviour.SpeedRate, 0, 0) * Time.deltaTime;
			}
		}
		
		else{
			transform.position += new Vector3 (speed * PlayerBehaviour.SpeedRate, 0, 0) * Time.deltaTime;
		}
		
		if(transform.position.x<-11){
			if(PlayerBehaviour.lifeLoss==false){
				PlayerBehaviour.pontosPlayer+=ScoreValue;
			}
			PlayerBehaviour.rockAlive--;
			gameObject.SetActive(false);
		}
	}
}
