namespace Assets.Scripts.Com.Services.AnotherApps
{
    /// <summary>
    /// The way a finger or the mouse moved, as GestureHelper reports it.
    /// </summary>
    public enum GestureDirection
    {
        None,
        Up,
        Down,
        Left,
        Right
    }
}
