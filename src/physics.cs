/*
 * Drives the rigidbody from keys: W adds 700 upward only while falling, and held D or A pushes
 * along z with torque about x each physics step.
 */
using UnityEngine;

public class physics : MonoBehaviour {
	
	void Start () {
		
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.W)){
			if(rigidbody.velocity.y<0){
			rigidbody.AddForce(new Vector3(0,700,0));
			}
		}
	}
	

	void FixedUpdate () {
		if(Input.GetKey(KeyCode.D)){
			rigidbody.AddForce(new Vector3(0,0,1.5f));
			rigidbody.AddTorque(Vector3.left*(-20755f));
		}else
		if(Input.GetKey(KeyCode.A)){
			rigidbody.AddForce(new Vector3(0,0,-1.5f));
			rigidbody.AddTorque(Vector3.left*20755f);
		}
	}
}
