/*
 * Shows the title text and, once a run starts, slides it upward until it passes y = 2, then
 * deactivates it.
 */
using UnityEngine;

public class namebahaviour : MonoBehaviour {

	void Start () {
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
		guiText.text="Run! Capivara! Run!";
		
		// Passing the position through a Vector2 sets z to 0.
		Vector2 movingObject = transform.position;
		transform.position = movingObject;
	}
	
	void OnGUI (){
		Vector2 movingObject = transform.position;
	
		if(movingObject.y>2 ){
			gameObject.SetActive(false);
		}
		else if(PlayerBehaviour.inGame==true){
			// OnGUI can run more than once per frame, so the rise speed follows GUI events rather
			// than frames.
			movingObject.y=movingObject.y+0.01f;
			transform.position = movingObject;
		}
	}
}
