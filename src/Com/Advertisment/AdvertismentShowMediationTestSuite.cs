/*
 * Opens the Heyzap mediation test suite behind a hidden gesture: holding a touch for more than 10
 * seconds arms it, and the next press shows the suite and disarms it.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Advertisment
{
  public class AdvertismentShowMediationTestSuite : AbstarctToucheObject
  {
    private bool _isPressed;
    private bool _isReadyToShow;
    private float _pressedTimer;

    protected override void StartDragEvent()
    {
      if (_isReadyToShow)
      {
        Debug.Log("Show Mediation Test Suite");
        Heyzap.HeyzapAds.ShowMediationTestSuite();
        _isReadyToShow = false;
      }
      else
      {
        _isPressed = true;
        _pressedTimer = 0;
      }
    }

    protected override void EndDragEvent()
    {
      _isPressed = false;
    }

    private void Update()
    {
      if (_isPressed)
      {
        // The timer runs only while the touch is held, and a release does not disarm it, so a
        // later press still shows the suite.
        _pressedTimer += Time.deltaTime;
        if (_pressedTimer > 10)
        {
          _isReadyToShow = true;
        }
      }
    }
  }
}
