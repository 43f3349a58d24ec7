/*
 * Wakes the attached Rigidbody every frame, so physics never lets it sleep.
 */
using UnityEngine;

public class RigidBodyControoler : MonoBehaviour {


	public int HP = 3;


	void Update () {
	
	GetComponent<Rigidbody>().WakeUp();
	
	}
	
	
}
