/*
 * Shows the panel sprites while idle and the drag sprites only while a drag runs, with StartDrag
 * and EndDrag switching the two lists' renderers in opposite directions.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	/// <summary>
	/// 부서진 물건 표시 객체.
	/// </summary>
	public class BrokenPart_PanelPart : MonoBehaviour
	{
		[SerializeField]
		private List<tk2dSprite> _panelPartSprite = new List<tk2dSprite>();

		[SerializeField]
		private List<tk2dSprite> _dragObjSprite = new List<tk2dSprite>();

		private float _substitutionTime = 0.05f;

		private void Start()
		{
			// Both lists are forced to full opacity before the drag sprites are hidden, so any
			// alpha set on them in the scene is overridden.
			_dragObjSprite.ForEach( a=>{a.color = new Color(a.color.r,a.color.g,a.color.b,1);  });
			_panelPartSprite.ForEach( a=>{a.color = new Color(a.color.r,a.color.g,a.color.b,1);} );
			_dragObjSprite.ForEach( a=>{a.renderer.enabled = false;} );
		}

		public void StartDrag()
		{
			_panelPartSprite.ForEach( a=>{a.renderer.enabled = false;} );

			_dragObjSprite.ForEach( a=>{a.renderer.enabled = true;} );
		}

		public void EndDrag()
		{
			_panelPartSprite.ForEach( a=>{a.renderer.enabled = true;} );

			_dragObjSprite.ForEach( a=>{a.renderer.enabled = false;} );
		}
	}
}
