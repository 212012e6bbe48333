/*
 * Raises OnPress with itself when the mouse is pressed inside this object's collider bounds.
 */
using UnityEngine;

public class ColliderButton : MonoBehaviour {

	public delegate void PressHandler(ColliderButton sender);
	public event PressHandler OnPress;

	void Update () {
		if(Input.GetMouseButtonDown(0) && collider.bounds.IntersectRay(Camera.main.ScreenPointToRay(Input.mousePosition))){
			if(OnPress != null){
				OnPress(this);
			}
		}
	}
}
