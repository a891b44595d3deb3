using UnityEngine;

namespace Assets.Scripts.Com.Services.Localization
{
    /// <summary>
    /// One key's text with the label's local position and font scale.
    /// </summary>
    public class LocalizationObject
    {
        public string Text;
        public Vector2 Position;
        public float FontScale;

        public LocalizationObject(string text, Vector2 position, float fontScale)
        {
            Text = text;
            Position = position;
            FontScale = fontScale;
        }
    }
}
