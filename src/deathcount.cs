/*
 * Shows the failure count stored in PlayerPrefs under "deathcount", with singular or plural
 * wording, outside a run. The key is created with 0 if it is missing.
 */
using UnityEngine;

public class deathcount : MonoBehaviour {
	
	public static int deaths;
	public int deathdebug;
	void Start () {
		guiText.text="";
		double sizeRate = guiText.fontSize;
		double fontSize = (Screen.width * sizeRate)/1280;
		guiText.fontSize = (int)fontSize;
		
		if(!PlayerPrefs.HasKey("deathcount")){
			PlayerPrefs.SetInt("deathcount",0);
		}
	}
	
	void Update () {
		
		// The count is re-read every frame, so values saved elsewhere appear without a reload.
		// deathdebug mirrors it in the editor.
		deaths = PlayerPrefs.GetInt("deathcount");
		
		if(Application.isEditor){
		deathdebug = deaths;}
		
		if(PlayerBehaviour.inGame==false){
			if(deaths==1){
				guiText.text="you failed "+deaths+" time";
			}
			else{
				guiText.text="you failed "+deaths+" times";
			}
		}
		else{
			guiText.text="";
		}
	}
}
