/*
 * Moves a cloud along x at a speed drawn between minspeed and maxspeed, scaled by
 * PlayerBehaviour.SpeedRate. The cloud is deactivated once it passes x = -12.
 */
using UnityEngine;

public class CloudBehaviour : MonoBehaviour {
	
	public float minspeed;
    public float maxspeed;
    public float speed;

    void OnEnable()
    {
        // The speed is drawn in OnEnable, so a reactivated cloud gets a new one.
        speed = Random.Range(minspeed, maxspeed);
    }
	
	void Update () {
		
		transform.position+=new Vector3 (speed * PlayerBehaviour.SpeedRate, 0, 0) * Time.deltaTime;

		if(transform.position.x<-12){
			gameObject.SetActive(false);
		}
	}
}
