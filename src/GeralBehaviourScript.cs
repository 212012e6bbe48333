/*
 * Shows this object's renderer only while a run is live and no life has been lost.
 */
using UnityEngine;

public class GeralBehaviourScript : MonoBehaviour {

	
	void Start () {
		
	}
	
	void Update () {
	
		if(PlayerBehaviour.inGame==true && PlayerBehaviour.lifeLoss==false){
			renderer.enabled=true;
		}
		else{
			renderer.enabled=false;
		}
	}
}
