/*
 * Routes presses from two on-screen arrow buttons to a car so it spins left or right. Both buttons
 * share one handler, subscribed while this object is enabled and removed when it is disabled.
 */
using UnityEngine;

public class ColliderButtonSceneController : MonoBehaviour {
	
	public TorqueSpin car;
	public ColliderButton leftArrow;
	public ColliderButton rightArrow;
	
	void OnEnable()
	{
		leftArrow.OnPress += ArrowPressedHandler;
		rightArrow.OnPress += ArrowPressedHandler;
	}
	
	void OnDisable()
	{
		leftArrow.OnPress -= ArrowPressedHandler;
		rightArrow.OnPress -= ArrowPressedHandler;
	}
	
	void ArrowPressedHandler(ColliderButton sender)
	{
		// The buttons are told apart by GameObject name, so the names must be exactly "LeftArrow"
		// and "RightArrow". Any other name does nothing.
		switch (sender.name)
		{
		case "LeftArrow":
			car.SpinLeft();
			break;
		case "RightArrow":
			car.SpinRight();
			break;
		}
	}
}
