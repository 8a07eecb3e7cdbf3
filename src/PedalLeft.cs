/*
 * Draws a square pedal button in the bottom-left corner and turns pointer or touch input on it
 * into a four-value buttonState that other code can read. Update recomputes the button's rect each
 * frame by calling Start again, then calls the Control base Update and maps its mouseState onto
 * buttonState. When mouseState is Out or Hover, touch input decides the state instead. OnGUI draws
 * the texture into whatever rect Update last set.
 */
using UnityEngine;

public class PedalLeft : Control {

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
		// Both sides scale with screen height, so the button stays square: a 720-pixel-high screen
		// with ButtonSize 0.2 gives a 144×144 rect.
		float s = Screen.height * ButtonSize;
		float h = Screen.height * ButtonSize;
		
		
		
		offX  = (Screen.height * OffSet);
		// GUI y grows downward, so this puts the button's bottom edge BottomPadding×height above
		// the screen bottom: 720−144−36 = 540 for BottomPadding 0.05.
		offY = Screen.height - h - (Screen.height * BottomPadding);
		ControlRect = new Rect(offX, offY, s, h);
		
	}

	protected override void Update () {
        if (Time.timeScale != 0) {
			base.Update(); //Call Parent
			// Runs after base.Update here, and re-runs base.Start every unpaused frame as well.
			Start();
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
			// While timeScale is 0 the rect shrinks to nothing, so OnGUI draws nothing; the next
			// unpaused Update rebuilds it.
			ControlRect= new Rect(0, 0, 0, 0);
		}
	}

	/// <summary>
	/// With multitouch on, every touch is visited and the last one in the list sets the state:
	/// Began gives Down and any other phase gives Stay. Without multitouch only touch 0 counts. If
	/// there are no touches, the state is Up.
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
