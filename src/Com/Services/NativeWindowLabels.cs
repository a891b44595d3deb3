/*
 * Holds a title, body text and an array of button captions, all assigned together by the
 * constructor.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services
{
    public class NativeWindowLabels : MonoBehaviour
    {
        public NativeWindowLabels(string title, string contentText, string[] buttons)
        {
            Title = title;
            ContentText = contentText;
            Buttons = buttons;
        }

        public string Title;
        public string ContentText;
        public string[] Buttons;
    }
}
