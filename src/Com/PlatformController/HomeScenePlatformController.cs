/*
 * Repositions and rescales the home-scene logos for iPhone screens; iPad layouts keep the scene
 * values because SetIPad is not overridden. The tree is optional and is adjusted only when
 * assigned.
 */
using UnityEngine;


namespace Assets.Scripts.Com.PlatformController
{
    public class HomeScenePlatformController : AbstractPlatformController
    {
        [SerializeField]
        private Transform _mainLogo;
        [SerializeField]
        private Transform _logo;
        [SerializeField] 
        private Transform _newYearTree;

        /// <summary>
        /// Scales the main logo up by 5 percent on iPhone.
        /// </summary>
        private readonly Vector3 _mainLogoIPhoneScele = new Vector3(1.05f, 1.05f, 1);

        protected override void SetIPhone()
        {
            _mainLogo.localScale = _mainLogoIPhoneScele;
            _logo.localPosition = new Vector3(0.85f, -1.87f, 0);

            if (_newYearTree != null)
            {
                _newYearTree.localPosition = new Vector3(0.08f, 0.69f, -2f);
                _newYearTree.localScale = new Vector3(0.9f, 0.9f, 1);
            }
        }
    }
}
