/*
 * Spins a rigidbody about the world up axis: positive torque for left, negative for right. The
 * rigidbody is cached once in Awake.
 */
using UnityEngine;

public class TorqueSpin : MonoBehaviour {
	
	public float spinForce = 300f;
	
	Rigidbody cachedRigidBody;
	
	void Awake()
	{
		cachedRigidBody = rigidbody;
	}
	
	public void SpinLeft()
	{
		cachedRigidBody.AddTorque(Vector3.up * spinForce);
	}
	
	public void SpinRight()
	{
		cachedRigidBody.AddTorque(Vector3.up * -spinForce);
	}
}
