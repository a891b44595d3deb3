/*
 * Public Show and Hide entry points that forward to overridable methods, which do nothing by
 * default.
 */
using UnityEngine;

namespace Assets.Scripts.Com.GUI
{
	public abstract class AbstractLevelLoadEffect : MonoBehaviour
	{
		public void ShowLoadEffect()
		{
			Show();
		}

		public void HideLoadEffect()
		{
			Hide();
		}

		protected virtual void Show()
		{

		}

		protected virtual void Hide()
		{

		}
	}
}
