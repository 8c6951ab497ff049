/*
 * Freezes any rigidbody entering this trigger by making it kinematic.
 */
using UnityEngine;
using UnityEngine.UI;

public class stopBall : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
}
