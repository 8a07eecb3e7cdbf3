/*
 * Moves a UI marker along a progress bar according to how far the car has travelled in z between
 * the objects named "start" and "end", and calls gGame.Win once the car is past the end. SetDist
 * must run first, and Update does nothing until it does. After that the position is refreshed only
 * every 7th frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class gCarDist : MonoBehaviour {
	int frameCount=0;
	float imgX=20;
	float dist;
	public RectTransform ci;
	Transform start;
	Transform end;
	public Transform car;
	bool on=false;
	
	public void SetDist () {
		imgX=dist+20;
		start=GameObject.Find("start").transform;
		end=GameObject.Find("end").transform;
		car=FindObjectOfType<RCCCarControllerV2>().transform;
		float spos=start.position.z;
		float epos=end.position.z;
		dist=epos-spos;
		on=true;
	}
	
	void Update () {
		
		if (on) {
			frameCount++;
			if (frameCount%7==0) {
				float spos=start.position.z;
				float cpos=car.position.z;
				// Maps progress 0..1 onto x 20..780: with the car halfway, 0.5×760+20 = 400.
				imgX=((cpos-spos)/dist)*760f+20;	
				ci.anchoredPosition3D=new Vector3(imgX,0,0);
				if(cpos-spos>dist) {
					// Fires on every 7th frame after the finish, and gGame.Win's endlevel flag
					// makes the repeat calls do nothing.
					GameObject.Find("Camera").GetComponent<gGame>().Win();
				}
			}
		}
	}
}
