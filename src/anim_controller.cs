/*
 * Gives this object's Animator a random skin controller that differs from the previous one. Awake
 * picks the first skin. Update picks again whenever PlayerBehaviour.animChooser is set, and clears
 * that flag unless alone is true. animChooser draws again by recursion when the draw repeats the
 * last skin.
 */
using UnityEngine;

public class anim_controller : MonoBehaviour {

	public int randonFinal;
	public int novaskin;
	public int velhaskin;

	private Animator animationPlayer;

	public bool alone;

	public RuntimeAnimatorController capivara_default;
	public RuntimeAnimatorController capivara_ninja;
	public RuntimeAnimatorController capivara_fbi;
	public RuntimeAnimatorController capivara_sir;
	public RuntimeAnimatorController capivara_astronauta;
	
	void Awake () {
		animationPlayer = GetComponent <Animator> ();
		animChooser ();

	}

	// Update is called once per frame
	void Update () {
		if (PlayerBehaviour.animChooser == true) {
			animChooser ();
			if (alone == false) {
				PlayerBehaviour.animChooser = false;
			}
		}
	}

	public void animChooser () {
		// The integer upper bound is exclusive, so draws run from 1 to 5.
		randonFinal = Random.Range(1, 6);
		velhaskin = novaskin;
		novaskin = randonFinal;
		Debug.Log ("nova skin: " + novaskin);
		// A repeat of the previous skin triggers a new draw, so two calls in a row never give the
		// same controller.
		if (novaskin == velhaskin) {
			animChooser();
		} else {
			switch (novaskin) {
				case 1: animationPlayer.runtimeAnimatorController = capivara_default;
					break;
				case 2: animationPlayer.runtimeAnimatorController = capivara_ninja;
					break;
				case 3: animationPlayer.runtimeAnimatorController = capivara_fbi;
					break;
				case 4: animationPlayer.runtimeAnimatorController = capivara_sir;
					break;
				case 5: animationPlayer.runtimeAnimatorController = capivara_astronauta;
					break;
				case 6: animChooser();
					break;
				
			}
		}
	}

}
