/*
 * Raises onBackButtonClick each frame the Escape key, Unity's Android back button, is released.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com
{
  public class AndroidBackButton : SingletonMonoBehaviour<AndroidBackButton>
  {
    public static event Action onBackButtonClick;

    private void Update()
    {
      if (Input.GetKeyUp(KeyCode.Escape))
        if (onBackButtonClick != null)
          onBackButtonClick();
    }
  }
}
