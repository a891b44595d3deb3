/*
 * On click, logs a message and calls SetItemState(true) on every item in RoomItems.Items.
 */
using UnityEngine;
using Assets.Scripts.Com.Scenes;

namespace Assets.Scripts.Com
{
	public class BrokeAllButton : Button
	{
		protected override void ButtonAction(){
			DebugEditor.Log ("Broken all");
			foreach (RoomItem ri in RoomItems.Items)
				ri.SetItemState (true);
		}
	}
}
