/*
 * Mirror of the left pedal, anchored to the bottom-right corner. It uses the same per-frame rect
 * rebuild, the same mapping from mouseState to buttonState, and the same fallback to touch input
 * for Out and Hover.
 */
using UnityEngine;

public class PedalRight : Control {

	public Texture2D buttonTexture;
	public bool enableMultiTouch;
	
	public float ButtonSize;
	public float OffSet;
	public float BottomPadding;
	
	public enum ButtonState {
		Normal,
		Down,
		Stay,
		Up
	};
	
	public ButtonState buttonState;

	public bool show=true;
	 
	protected override void Start () {
		
		base.Start();
		
		//Defining ControlRect
		float offX, offY;
		float s = Screen.height * ButtonSize;
		float h = Screen.height * ButtonSize;
		
		
		
		// OffSet is measured in from the right edge: a 1280×720 screen with OffSet 0.05 and a
		// 144-pixel button gives offX = 1280−36−144 = 1100.
		offX = Screen.width - (Screen.height *  OffSet) - s;
		offY = Screen.height - h - (Screen.height * BottomPadding);
		ControlRect = new Rect(offX, offY, s, h);
		
	}
	
	protected override void Update () {
		if (Time.timeScale != 0) { 
			// Unlike PedalLeft, the rect and base.Start are redone before base.Update, so the base
			// update runs after this frame's rect is set.
			Start();
			base.Update(); //Call Parent
			
			//Every Update Recalc ControlRect
			switch (mouseState) {
			case MouseState.Out:
				CheckTouches();
				break;
			case MouseState.Hover:
				CheckTouches();
				break;
			case MouseState.Down:
				buttonState = ButtonState.Down;
				break;
			case MouseState.Up:
				buttonState = ButtonState.Up;
				break;
			case MouseState.Stay:
				buttonState = ButtonState.Stay;
				break;
			}
		} else {
			// Collapsing the rect hides the button while paused; Start restores its size on
			// resume.
			ControlRect= new Rect(0, 0, 0, 0);
		}
	}
	
	/// <summary>
	/// Same rule as PedalLeft: the last touch in the list wins, Began gives Down, other phases give
	/// Stay, and no touches gives Up.
	/// </summary>
	private void CheckTouches() {
		if(hasTouches) {
			if(enableMultiTouch) {
				for(int i=0; i<touches.Count; i++) {
			 		
					if(touches[i].phase == TouchPhase.Began) { 
						buttonState = ButtonState.Down;
					} else {
						buttonState = ButtonState.Stay;
					}
				}	
			} else {
				if(GetTouch(0).phase == TouchPhase.Began) {
					buttonState = ButtonState.Down;
				} else {
					buttonState = ButtonState.Stay;
				}	
			}
		} else {
			buttonState = ButtonState.Up;
		}
	}
	
	void OnGUI () {
		GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
	
}
