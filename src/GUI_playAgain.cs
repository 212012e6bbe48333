/*
 * One label with two roles. With isplayagain set, it reads "play again" after a lost life;
 * otherwise it shows login or logout according to ScoreController.isloged.
 */
using UnityEngine;

public class GUI_playAgain : MonoBehaviour {

	public bool isplayagain;
	void Start () {
		guiText.text = "";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
	}

	
	void OnGUI () {
		if(isplayagain==true){
			if(PlayerBehaviour.lifeLoss==true){
				guiText.text="play again";
			}
			else{
				guiText.text="";
			}
		}
		else if(PlayerBehaviour.inGame==true){
			if(PlayerBehaviour.lifeLoss==true){
				if(ScoreController.isloged){
					guiText.text="logout";
				}
				if(!ScoreController.isloged){
					guiText.text="login";
				}
			}
			else{
				guiText.text="";
			}
		}
		else{
			if(ScoreController.isloged){
				guiText.text="logout";
			}
			if(!ScoreController.isloged){
				guiText.text="login";
			}
		}
	}
}
