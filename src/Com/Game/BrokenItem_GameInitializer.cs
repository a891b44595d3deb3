/*
 * Decides which child parts of an item start broken for a round. Initialize first breaks
 * _countNecessarilyBroken parts drawn with RemoveRandomItem from the inspector-set required list.
 * It then breaks random parts from the remaining children until _countBrokenParts are broken, and
 * puts every part left into its unbroken state. Start registers both scene sounds.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.PlatformController;
using Assets.Scripts.Com.Sound;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class BrokenItem_GameInitializer : MonoBehaviour
    {
        [SerializeField]
        private SceneSound _sound;
        [SerializeField]
        private SceneSound _startSceneSound;
        [SerializeField]
        private int _countBrokenParts = 4;
        [SerializeField]
        private int _countNecessarilyBroken;
        [SerializeField]
        private float _iPhoneScaleKoef = 1f;

        [SerializeField]
        private List<BrokenPart_Init> _necessarilyBroken = new List<BrokenPart_Init>(); 
        private List<BrokenPart_Init> _brokenParts = new List<BrokenPart_Init>();

        public void Initialize(GameController gameController)
        {
            _brokenParts = transform.GetComponentsInChildren<BrokenPart_Init>().ToList();

            for (var i = 1; i <= _countNecessarilyBroken; i++)
            {
                var broken = _necessarilyBroken.RemoveRandomItem();
                broken.SetBrokenState(gameController);
                // Dropping the required part here keeps the random pass below from picking it a
                // second time.
                _brokenParts.Remove(broken);
            }

            // Example: 4 total with 1 required gives 3 random breaks.
            var countRandomBroken = _countBrokenParts - _countNecessarilyBroken;
            for (var i = 1; i <= countRandomBroken; i++)
            {
                var broken = _brokenParts.RemoveRandomItem();
                broken.SetBrokenState(gameController);
            }

            _brokenParts.ForEach(a => a.SetNotBrokenState());
            
            GamePlatformController.SetItemIPhoneScaleKoef (_iPhoneScaleKoef);
        }

        public void Start()
        {
            SceneSoundManager.AddSound(_sound);
            SceneSoundManager.AddSound(_startSceneSound);
        }
        
    }
}
