/*
 * Logs this object's world position once on start; Update does nothing.
 */
using UnityEngine;

public class Ajgubi : MonoBehaviour {

	void Start () {
		Debug.Log (transform.position);
	}

	void Update () {
		
	}
}
