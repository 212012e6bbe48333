/*
 * Shows the credits text only on the game-over screen of a run that scored zero, and clears it
 * otherwise.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	void Start () {
		guiText.text = "";
		double sizeRate = guiText.fontSize;
		// Scales the inspector font size to screen width against a 1280-pixel base. For example,
		// size 20 on a 640-pixel-wide screen becomes 10.
		double fontSize = (Screen.width * sizeRate)/1280;
		guiText.fontSize = (int)fontSize;
	}
	
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss==true && ScoreController.Score == 0){
			guiText.text = "Credits: \nGame: Alex Doe, Sam Roe and Kim Poe \nMusics: \nCall to Adventure // Kevin MacLeod (incompetech.com) \nMonkeys Spinning Monkeys // Kevin MacLeod (incompetech.com) \nLocal Forecast - Elevator // Kevin MacLeod (incompetech.com) \n";
		}
		else{
			guiText.text = "";
		}
	}
}
