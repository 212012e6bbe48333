/*
 * Shows a game-over phrase in a GUIText while the player's life is lost and clears it once
 * lifeLoss is false. Start empties the text and scales the font to screen width. OnGUI reads the
 * static flags of ScoreController and PlayerBehaviour on every GUI pass. A phrase is picked only
 * while the text is empty, so one phrase stays up for the whole death.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {
    
	public int RandomMIN;
    public int RandomMax;
    public int FraseEscolhida;
    public string frase1;
    public string frase2;
    public string frase3;
    public string frase4;
	public string frase5;
	public string specialZero;
	public string specialHigh;
	public bool specialcase;

	// Use this for initialization
	void Start () {
        guiText.text = "";
		double sizeRate = guiText.fontSize;
		// Scales against a 640-pixel-wide screen: size 20 at width 1280 becomes 40.
		double fontSize = ((Screen.width * sizeRate) / 640);
		guiText.fontSize = (int) fontSize;
	}
	void OnGUI () {

		if (ScoreController.Score == 0 | ScoreController.NewHighScorenotification) {
			specialcase = true;
		} else {
			specialcase = false;
		}
        if(PlayerBehaviour.lifeLoss && guiText.text == "") {
			guiText.font.material.color = Color.white;
			if(specialcase) {
				if(ScoreController.Score == 0) {
					guiText.text = specialZero;
				}
				// Checked second, so specialHigh replaces specialZero when both hold.
				if(ScoreController.NewHighScorenotification) {
					guiText.text = specialHigh;
				}
			}else {
	            // The upper bound is exclusive; a value with no case leaves the text empty, so
	            // another pick happens on the next pass.
	            FraseEscolhida = Random.Range(RandomMIN, RandomMax);
	            switch (FraseEscolhida)
	            {
	                case 1: guiText.text = frase1;
	                    break;
	                case 2: guiText.text = frase2;
	                    break;
	                case 3: guiText.text = frase3;
	                    break;
	                case 4: guiText.text = frase4;
	                    break;
					case 5: guiText.text = frase5;
						break;
					case 6: guiText.text = frase3;
						break;
	                default: break;
	            }
			}
        }
        if (!PlayerBehaviour.lifeLoss) {
            guiText.text = "";
			guiText.font.material.color = Color.white;
        }
	}
}
