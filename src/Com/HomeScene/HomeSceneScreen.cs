using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    /// <summary>
    /// One page of the home screen scroll; ScreenButtons excludes mechanisms already restored.
    /// </summary>
    [System.Serializable]
    public class HomeSceneScreen
    {
        //Экран скрола
        public Transform ScreenTransform;
        //Список кнопок экрана (меахнизмов, кроме восстановленных)
        public List<GameObject> ScreenButtons;
        //Номер экрана
        public int ScreenId;
    }
}
