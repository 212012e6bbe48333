/*
 * Turns a held mouse press inside this object's collider bounds into a BroadcastMessage of
 * MethodToCall to target. Four flags each enable sending in one game state.
 */
using UnityEngine;

public class button : MonoBehaviour {
	
	public GameObject target;
	public string MethodToCall;
	
	public bool OnIngameFalse;
	public bool OnInGame;
	public bool OnLifeLoss;
	public bool OnLifeLossFalse;


	
	void Start () {
		
	}
	
	void Update () {
		
		// Without a collider, nothing is ever sent and a message is logged every frame.
		if(!collider){
			Debug.Log("need collider");
		}
		else{
			if(PlayerBehaviour.inGame==false && OnIngameFalse==true){
				// GetMouseButton is true on every frame the button is held, so the message repeats
				// each frame. The four checks are independent, so several matching flags send it
				// more than once in the same frame.
				if(Input.GetMouseButton(0)){
					if(collider.bounds.IntersectRay(Camera.main.ScreenPointToRay(Input.mousePosition))){
						target.BroadcastMessage(MethodToCall);
					}
				}
			}
			
			if(PlayerBehaviour.inGame==true && OnInGame==true){
				if(Input.GetMouseButton(0)){
					if(collider.bounds.IntersectRay(Camera.main.ScreenPointToRay(Input.mousePosition))){
						target.BroadcastMessage(MethodToCall);
					}
				}
			}
			
			if(PlayerBehaviour.lifeLoss==true && OnLifeLoss==true){
				if(Input.GetMouseButton(0)){
					if(collider.bounds.IntersectRay(Camera.main.ScreenPointToRay(Input.mousePosition))){
						target.BroadcastMessage(MethodToCall);
					}
				}
			}
			
			if(PlayerBehaviour.lifeLoss==false && OnLifeLossFalse==true){
				if(Input.GetMouseButton(0)){
					if(collider.bounds.IntersectRay(Camera.main.ScreenPointToRay(Input.mousePosition))){
						target.BroadcastMessage(MethodToCall);
					}
				}
			}
		}
	}
}
