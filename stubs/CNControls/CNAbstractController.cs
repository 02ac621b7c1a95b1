// Replacement of the third-party touch-controls base class that CNTouchpad extends, written from
// CNTouchpad's calls: it captures a finger that begins touching while the control is active, hands
// that finger's position to TweakControl each frame it stays down, and puts the axis back to zero
// when it lifts. Listeners hear each move on ControllerMoved.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
    int finger = -1;
    public Vector2 CurrentAxisValues { get; set; }
    public event Action<Vector3> ControllerMoved;

    // The camera that the control sits under.
    public Camera ParentCamera
    {
        get
        {
            for (var t = transform; ; t = t.parent)
                if (t.GetComponent<Camera>() is Camera c) return c;
        }
    }

    protected abstract void TweakControl(Vector2 touchPosition);
    protected void OnControllerMoved(Vector3 axis) => ControllerMoved?.Invoke(axis);

    protected bool IsTouchCaptured(out Touch touch)
    {
        int i = Array.FindIndex(Input.touches, t => t.phase == TouchPhase.Began);
        touch = i < 0 ? default : Input.touches[i];
        if (i >= 0) finger = touch.fingerId;
        return i >= 0;
    }

    protected bool TweakIfNeeded()
    {
        if (finger < 0) return false;
        int i = Array.FindIndex(Input.touches, t => t.fingerId == finger && t.phase < TouchPhase.Ended);
        if (i >= 0)
        {
            TweakControl(Input.touches[i].position);
            return true;
        }
        finger = -1;
        CurrentAxisValues = Vector2.zero;
        OnControllerMoved(Vector3.zero);
        return false;
    }
}
