/*
 * Passes a button action up to the RoomItem_scene component on the button's grandparent object.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Assets.Scripts.Com.Rooms
{
    public class DrytsTyts : Button
    {
        protected override void ButtonAction()
        {
            transform.parent.parent.GetComponent<RoomItem_scene>().Action();
        }
    }
}
