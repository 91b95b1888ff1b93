using UnityEngine;

/// <summary>
/// The joystick read from the mouse: the left button's press, hold and release stand for one touch.
/// </summary>
public class PlayerJoyStickMouse : PlayerJoyStick {
    protected override int PointerCount () {
        return Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) ? 1 : 0;
    }

    protected override Touch GetPointer (int index) {
        Touch touch = new Touch();
        touch.position = Input.mousePosition;
        touch.phase = Input.GetMouseButtonDown(0) ? TouchPhase.Began : Input.GetMouseButtonUp(0) ? TouchPhase.Ended : TouchPhase.Moved;
        return touch;
    }
}
