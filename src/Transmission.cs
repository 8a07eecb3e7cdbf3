using UnityEngine;

/// <summary>
/// Shifter button whose moveUp flag flips on a hold and picks which of two textures is drawn.
/// </summary>
public class Transmission : Control {

	public Texture2D buttonTexture1;
	public Texture2D buttonTexture2;
	public bool enableMultiTouch;
	public bool moveUp;
	public float ButtonSize;
	public float OffSet;
	public float BottomPadding;
	int framesOut;
	
	public enum ButtonState {
		Normal,
		Down,
		Stay,
		Up
	};
	bool HovOff=false;
	
	public ButtonState buttonState;

	public bool show=true;
	 
	protected override void Start () {
		
		base.Start();
		
		//Defining ControlRect
		float offX, offY;
		float s = Screen.height * ButtonSize;
		// Height is 1.5× the width, so the button is a tall rectangle.
		float h = Screen.height * ButtonSize*1.5f;
		
		
		
		offX = Screen.width - (Screen.height *  OffSet) - s;
		offY = Screen.height - h - (Screen.height * BottomPadding);
		ControlRect = new Rect(offX, offY, s, h);
		// Start resets the shown gear and the frame counter; unlike the pedals, Update does not
		// re-run it.
		moveUp=true;
		framesOut=0;
		
	}
	
	protected override void Update () {
		// Skipped entirely while paused, so the rect keeps its size and framesOut stops counting.
		if (Time.timeScale > 0) {
			base.Update(); //Call Parent
			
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
			// framesOut counts frames spent outside Stay and is reset on a flip, so one hold flips
			// moveUp once; the button must be out of Stay for more than 5 frames before the next
			// hold flips it again.
			if (buttonState == ButtonState.Stay) {
				if (framesOut>5) {
					framesOut=0;
					moveUp=!moveUp;
				}
			} else  {
				framesOut++;
			}
		}
	}
	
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
		if (moveUp) {
			GUI.DrawTexture(ControlRect, buttonTexture1, ScaleMode.ScaleToFit);
		} else {
			GUI.DrawTexture(ControlRect, buttonTexture2, ScaleMode.ScaleToFit);
		}
	}
	
}
