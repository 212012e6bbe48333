/*
 * Shows a start prompt, worded for touch on Android and for a click elsewhere, until a run begins.
 */
using UnityEngine;

public class TutorialGUIBehaviour : MonoBehaviour {

	void Start () {
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/640;
		guiText.fontSize = (int)fontSize;
		guiText.text = "";
	}
	
	void OnGUI (){
		if(PlayerBehaviour.inGame==false){
			if(Application.platform==RuntimePlatform.Android){
				guiText.text="touch here to play";
			}
			else{
				guiText.text="click to play";
			}
		}
		if(PlayerBehaviour.inGame==true){
			// Deactivating the object stops OnGUI, so the prompt stays gone unless something
			// reactivates it.
			gameObject.SetActive(false);
		}
	}
}
