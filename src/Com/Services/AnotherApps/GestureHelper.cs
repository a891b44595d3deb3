/*
 * Turns a held press into discrete swipe steps by comparing the cursor with an anchor saved on the
 * first press frame. The anchor moves to the cursor each time a step is reported, so a long drag
 * yields several steps. Vertical and horizontal anchors are separate static fields, and the
 * methods must be polled every frame, including the press frame, or the anchor goes stale.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.AnotherApps
{
public static class GestureHelper
{
	private static Vector3 _lastVerticalAnchorPosition;
	private static Vector3 _lastHorizontalAnchorPosition;


	public static GestureDirection GetVerticalGesture(float limiter)
	{
		GestureDirection direction = GestureDirection.None;

		if (MouseOrTouchInput.IsFirstDown()) {
			_lastVerticalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
		} else if (MouseOrTouchInput.IsDown()) {
			
			// Example: anchor y 500, cursor y 440, limiter 50. 500 - 440 = 60 ≥ 50, so the result
			// is Down and the anchor becomes 440. Movement within ±limiter returns None.
			if (_lastVerticalAnchorPosition.y - MouseOrTouchInput.GetCursorPosition().y >= limiter) {
				_lastVerticalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
				direction = GestureDirection.Down;
			} else if (_lastVerticalAnchorPosition.y - MouseOrTouchInput.GetCursorPosition().y <= -limiter) {
				_lastVerticalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
				direction = GestureDirection.Up;
			} 
		}

		return direction;
	}

	public static GestureDirection GetHorizontalGesture(float limiter)
	{
		GestureDirection direction = GestureDirection.None;

		if (MouseOrTouchInput.IsFirstDown()) {
			_lastHorizontalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
		} else if (MouseOrTouchInput.IsDown()) {
			// A cursor moving toward smaller x (anchor minus cursor ≥ limiter) reports Right, and
			// toward larger x reports Left.
			if (_lastHorizontalAnchorPosition.x - MouseOrTouchInput.GetCursorPosition().x >= limiter) {
				_lastHorizontalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
				direction = GestureDirection.Right;
			} else if (_lastHorizontalAnchorPosition.x - MouseOrTouchInput.GetCursorPosition().x <= -limiter) {
				_lastHorizontalAnchorPosition = MouseOrTouchInput.GetCursorPosition();
				direction = GestureDirection.Left;
			} 
		}

		return direction;
	}
}
}
