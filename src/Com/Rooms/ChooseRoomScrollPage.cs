/*
 * Page-indicator dot that hides its renderer while active, leaving the controller's active marker
 * in its place.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class ChooseRoomScrollPage : MonoBehaviour
    {
        [SerializeField] 
        private Renderer _sprite;

        public void SetState(bool state)
        {
            _sprite.enabled = !state;
        }
    }
}
