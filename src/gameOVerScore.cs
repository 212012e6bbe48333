/*
 * After a lost life, shows the run score next to the high score. When ScoreController flags a new
 * high score, the text is yellow and worded as new; otherwise it is white. The text is cleared
 * during play.
 */
using UnityEngine;

public class gameOVerScore : MonoBehaviour {

	void Start () {
		guiText.text = "";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		// With a 640-pixel base, size 20 becomes 40 on a 1280-pixel-wide screen.
		guiText.fontSize = (int)fontSize;
	}
	
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss == true && ScoreController.NewHighScorenotification == false){
			guiText.font.material.color=Color.white;
			guiText.text = "Score: " + ScoreController.Score + " // High Score: "+ScoreController.highScore;
		}
		if(PlayerBehaviour.lifeLoss == true && ScoreController.NewHighScorenotification == true){
			guiText.font.material.color=Color.yellow;
			guiText.text = "Score: " + ScoreController.Score + " // New High Score: "+ScoreController.highScore;
		}
		if(PlayerBehaviour.lifeLoss == false){
			guiText.text = "";
		}
	}
}
