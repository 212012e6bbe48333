/*
 * After a lost life, shows the high score: yellow and worded as new when ScoreController flags a
 * new one, white otherwise. The text is blank while no life is lost.
 */
using UnityEngine;

public class highscoreshow : MonoBehaviour {

	void Start () {
		guiText.text = "";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
	}
	
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss == true && ScoreController.NewHighScorenotification == false){
			guiText.font.material.color=Color.white;
			guiText.text = "High Score: "+ScoreController.highScore;
		}
		if(PlayerBehaviour.lifeLoss == true && ScoreController.NewHighScorenotification == true){
			guiText.font.material.color=Color.yellow;
			guiText.text = "New High Score: "+ScoreController.highScore;
		}
		if(PlayerBehaviour.lifeLoss == false){
			guiText.text = "";
		}
	}
}
