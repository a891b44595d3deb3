/*
 * Exit button for the home scene that also answers the back button. It opens a native Android
 * yes/no dialog with localized texts and quits the application when the user picks yes.
 */
using Assets.Scripts.Com.Services.Advertisment;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
  public class CloseAppButton : HomeSceneScreensScrollButton
  {
    private static AndroidDialog _dialog = null;

    /// <summary>
    /// Static and shared by every instance, so further presses or back buttons while the dialog is
    /// open do nothing; cleared when the dialog reports a result.
    /// </summary>
    private static bool _isShowed;

    protected override void OnEnable()
    {
      base.OnEnable();
      AndroidBackButton.onBackButtonClick += ButtonPressed;
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      AndroidBackButton.onBackButtonClick -= ButtonPressed;
    }

    protected override void Action()
    {
      if (!_isShowed)
      {
        Debug.Log("game exit popup");
        _isShowed = true;
        _dialog = AndroidDialog.Create(
          LocalizationManager.
            GetLocalizationObjectByKey(LocalizationKey.AllertMessageTitleAttention).Text,
          LocalizationManager.
            GetLocalizationObjectByKey(LocalizationKey.ExitQuestion).Text,
          LocalizationManager.
            GetLocalizationObjectByKey(LocalizationKey.AllertMessageButtonYes).Text,
          LocalizationManager.
            GetLocalizationObjectByKey(LocalizationKey.AllertMessageButtonNo).Text);
        _dialog.ActionComplete += OnDialogClose;
      }
    }

    private static void OnDialogClose(AndroidDialogResult result)
    {
      // The handler detaches itself before acting, so each dialog delivers its result here once.
      _dialog.ActionComplete -= OnDialogClose;
      _isShowed = false;
      switch (result)
      {
        case AndroidDialogResult.YES:
          Application.Quit();
          break;

        case AndroidDialogResult.NO:
          break;
      }
    }
  }
}
