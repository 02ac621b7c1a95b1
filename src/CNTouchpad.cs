/*
 * Turns finger drags into axis values. Each update stores the touch's world position, and
 * TweakControl reports the movement since that stored point to listeners, normalized by default.
 */
using UnityEngine;

public class CNTouchpad : CNAbstractController {
	
	
	[HideInInspector, SerializeField]
	private bool _isAlwaysNormalized = true;
	
	public bool IsAlwaysNormalized {
		get {
			return _isAlwaysNormalized;
		}
		set {
			_isAlwaysNormalized = value;
		}
	}
	
	public Vector3 PreviousPosition { get; set; }
	
	protected virtual void Update() {
		if (TweakIfNeeded()) {
			return;
		}
		
		Touch touch;
		if (!IsTouchCaptured(out touch)) {
			return;
		}
		
		PreviousPosition = ParentCamera.ScreenToWorldPoint(touch.position);
	}
	protected override void TweakControl(Vector2 touchPosition) {
		Vector3 worldCoordinate = ParentCamera.ScreenToWorldPoint(touchPosition);
		Vector3 nextAxisValues = worldCoordinate - PreviousPosition;
		
		if (IsAlwaysNormalized) {
			nextAxisValues.Normalize();
		}
		
		CurrentAxisValues = nextAxisValues;
		
		OnControllerMoved(nextAxisValues);
		
		// Storing the new point makes the next call measure only the movement since this one.
		PreviousPosition = worldCoordinate;
	}
}
