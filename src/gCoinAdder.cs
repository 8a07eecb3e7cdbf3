using UnityEngine;

public class gCoinAdder : MonoBehaviour {

	float elapsed=0;
	float dd;
	
	void Update () {
		dd=Time.deltaTime;
		elapsed+=dd;
		transform.position+=(new Vector3(0,dd*4,0));
		// Rises 4 units per second and is removed after just over one second.
		if (elapsed>1) {
			Destroy(this.gameObject);
		}
	}
}
