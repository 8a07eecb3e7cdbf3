// Stand-in of the third-party car controller: only the fields that the game scripts set.
// It drives nothing; the host (example/) moves the car as the controller would.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float maxspeed;
	public WheelCollider FrontLeftWheelCollider;
	public WheelCollider FrontRightWheelCollider;
	public WheelCollider RearLeftWheelCollider;
	public WheelCollider RearRightWheelCollider;
}
