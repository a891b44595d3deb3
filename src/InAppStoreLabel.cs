/*
 * Fills the attached tk2dTextMesh at start: the first connection-to-store text with its
 * placeholder replaced by the store name, then the second text on the next line.
 */
using UnityEngine;

/// <summary>
/// Store label.
/// </summary>
public class InAppStoreLabel : UnityEngine.MonoBehaviour{

	private const string StoreName = "Google Play";

	void Start ()
	{
		base.GetComponent<tk2dTextMesh>().text = string.Format(Assets.Scripts.Com.Services.Localization.LocalizationManager.GetLocalizationObjectByKey (Assets.Scripts.Com.Services.Localization.LocalizationKey.ConnectionToStore1).Text, StoreName)
			+ "\n" + Assets.Scripts.Com.Services.Localization.LocalizationManager.GetLocalizationObjectByKey (Assets.Scripts.Com.Services.Localization.LocalizationKey.ConnectionToStore2).Text;
	}

}
