using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the on-screen controls: reads the pointer and the touches against ControlRect, which
/// is in GUI coordinates (y counted from the top of the screen).
/// </summary>
public class Control : MonoBehaviour {

	public Rect ControlRect;

	public enum MouseState {
		Out,
		Hover,
		Down,
		Stay,
		Up
	};

	public MouseState mouseState;

	protected List<Touch> touches = new List<Touch>();
	protected bool hasTouches;

	protected virtual void Start () {
	}

	protected virtual void Update () {
		bool pressed = Input.GetMouseButton(0);
		bool held = mouseState == MouseState.Down || mouseState == MouseState.Stay;
		if (held) {
			mouseState = pressed ? MouseState.Stay : MouseState.Up;
		} else if (Inside(Input.mousePosition.x, Input.mousePosition.y)) {
			mouseState = pressed ? MouseState.Down : MouseState.Hover;
		} else {
			mouseState = MouseState.Out;
		}
		touches.Clear();
		foreach (Touch t in Input.touches) {
			if (Inside(t.position.x, t.position.y)) {
				touches.Add(t);
			}
		}
		hasTouches = touches.Count > 0;
	}

	// Input counts y from the bottom of the screen, ControlRect from the top.
	bool Inside (float x, float y) {
		return ControlRect.Contains(new Vector2(x, Screen.height - y));
	}

	protected Touch GetTouch (int i) {
		return touches[i];
	}
}
