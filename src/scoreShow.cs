/*
 * Shows the running score during a live run and blank text otherwise.
 */
using UnityEngine;

public class scoreShow : MonoBehaviour {

	void Start () {
		guiText.font.material.color=Color.white;
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
	}
	
	void Update(){
		// Calling OnGUI from Update also refreshes the text once per frame.
		OnGUI();
	}
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss==false  && PlayerBehaviour.inGame==true){
			guiText.text = "Score: "+ScoreController.Score;
		}
		else{
			guiText.text="";
		}
	}
}
