/*
 * Shows one listed app: InitButton sets the title and loads the cached icon, and the collider is
 * enabled only once the icon is assigned. A tap logs a statistic and passes through parental
 * control. It then runs a connection check and finally opens the app's URL.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Com.Services.AnotherApps;
using Assets.Scripts.Com.Services.RichMedia;

namespace Assets.Scripts.Com.Services.AnotherApps
{
	public class AnotherAppButton : Button
	{
		private AnotherApp _app;

		[SerializeField]
		private tk2dTextMesh _label;

	    [SerializeField]
	    private SpriteRenderer _icon;

	    public void InitButton(AnotherApp app)
		{
			_app = app;

			_label.text = _app.title;
			StartCoroutine(LoadIcon());
		}

	    IEnumerator LoadIcon()
	    {
	        WWW cacheIcon = AnotherAppSerializator.StartLoadAppIcon(_app);
	        yield return cacheIcon;
	        _icon.sprite = AnotherAppSerializator.LoadAppIcon(cacheIcon.texture);
	        // Enabling the collider here stops taps from arriving before the icon is shown.
	        transform.collider.enabled = true;
	    }

		protected override void ButtonAction()
		{
			AbstractParentControl.StartControl(ParentControlComplite);
	        StatisticEvents.LogEvent(StatisticEvents.StatisticEvent.TapApp);
	    }

		private void ParentControlComplite()
		{
			StartCoroutine(OpenApp());
		}

		IEnumerator OpenApp()
		{
			StatisticController.LogEvent("MOREAPPS", "tap_moreapps", _app.title, 0L);

	        InternetConnection.CheckConnection(InternetSuccessful, InternetFailed, InternetConnection.ConnectionLostMessage.transition);

			yield return new WaitForSeconds(0.0f);
		}

		private void InternetSuccessful()
		{
	        // Turned off before leaving for the URL, so returning to the app doesn't show rich
	        // media.
	        AbstractRichMediaRequest.SetIsShowRichMediaOnResume(false);
			Application.OpenURL(_app.url);
	        Debug.Log(_app.url);
		}

		/// <summary>
		/// A failed check does nothing here; InternetConnection handles the transition message.
		/// </summary>
		private void InternetFailed()
		{
		}
	}
}
