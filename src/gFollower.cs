using UnityEngine;

public class gFollower : MonoBehaviour {
	
	public Transform obj;
	// Use this for initialization
	void Start () {
		obj=FindObjectOfType<RCCCarControllerV2>().transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the car's height and depth but stays pinned at x = 0.
		transform.position=new Vector3 (0,obj.position.y,obj.position.z);
	}
}
