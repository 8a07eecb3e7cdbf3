/*
 * Short-lived effect that rises at 4 units per second and destroys itself after a little over one
 * second, about 4 units up.
 */
using UnityEngine;

public class gCoinAdder : MonoBehaviour {

	float elapsed=0;
	
	void Update () {
		elapsed+=Time.deltaTime;
		transform.position+=new Vector3(0,Time.deltaTime*4,0);
		if (elapsed>1) {
			Destroy(this.gameObject);
		}
	}
}
