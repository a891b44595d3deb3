using UnityEngine;

namespace Assets.Scripts.Com.Services.AnotherApps
{
    /// <summary>
    /// The first finger or the left mouse button, read through the mouse calls, which the engine
    /// also drives from touches.
    /// </summary>
    public static class MouseOrTouchInput
    {
        public static bool IsFirstDown()
        {
            return Input.GetMouseButtonDown(0);
        }

        public static bool IsDown()
        {
            return Input.GetMouseButton(0);
        }

        public static bool IsUp()
        {
            return Input.GetMouseButtonUp(0);
        }

        public static Vector3 GetCursorPosition()
        {
            return Input.mousePosition;
        }
    }
}
