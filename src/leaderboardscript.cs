/*
 * Shows the leaderboard label after a lost life, with a login note once tryedlog is set. tryedlog
 * is static, read by achievementsScript too, and reset in Start.
 */
using UnityEngine;

public class leaderboardscript : MonoBehaviour {

	public static bool tryedlog=false;
	void Start () {
		tryedlog=false;
		guiText.text="";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
	}
	
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss==true){
			if(tryedlog==false){
				guiText.text="leaderboard";
			}
			if(tryedlog==true){
				guiText.text="leaderboards (need login)";
			}
		}
		else{
			guiText.text="";
		}
	}
}
