/*
 * Shows the achievements label after a lost life. It adds a login note when
 * leaderboardscript.tryedlog is set and is blank during play.
 */
using UnityEngine;

public class achievementsScript : MonoBehaviour {
	
	public static bool tryedlogconq=false;
	
	void Start () {
		// Static fields keep their values across scene loads, so this one is reset on start.
		tryedlogconq=false;
		guiText.text="";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
	}
	
	void OnGUI (){
		if(PlayerBehaviour.lifeLoss==true){
			if(leaderboardscript.tryedlog==false){
				guiText.text="achievements";
			}
			if(leaderboardscript.tryedlog==true){
				guiText.text="achievements (need login)";
			}
		}
		else{
			guiText.text="";
		}
	}
}
