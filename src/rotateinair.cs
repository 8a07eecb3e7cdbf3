using UnityEngine;

/// <summary>
/// Sits on a pedal and, while the car is off the ground and the pedal is held, turns the car
/// about the x axis: Gas lifts the nose, Brake drops it.
/// </summary>
public class rotateinair : MonoBehaviour {

	public bool ground;
	public float rotateforce;
	PedalRight gas;
	PedalLeft brake;
	Rigidbody car;

	void Start () {
		gas=GetComponent<PedalRight>();
		brake=GetComponent<PedalLeft>();
		car=FindObjectOfType<RCCCarControllerV2>().GetComponent<Rigidbody>();
	}

	void FixedUpdate () {
		if (!ground) {
			if (gas!=null && (gas.buttonState==PedalRight.ButtonState.Down || gas.buttonState==PedalRight.ButtonState.Stay)) {
				car.AddTorque(new Vector3(-rotateforce,0,0));
			}
			if (brake!=null && (brake.buttonState==PedalLeft.ButtonState.Down || brake.buttonState==PedalLeft.ButtonState.Stay)) {
				car.AddTorque(new Vector3(rotateforce,0,0));
			}
		}
	}
}
