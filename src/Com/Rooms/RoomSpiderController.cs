/*
 * Moves a spider to new spots in a cycle. SetNewPosition moves the spider and shows it, and the
 * spider calls HideSpider back when it hides. Update then counts _spiderHideTime seconds (5 by
 * default) and calls SetNewPosition again. The single instance is reached through the static field
 * set in Awake.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomSpiderController : AbstractAddElement
    {
        private static RoomSpiderController _self;
        [SerializeField]
        private RoomSpider _spider;
        [SerializeField]
        private float _spiderHideTime = 5f;

        private float _spiderHideTimer;
        /// <summary>
        /// Starts false, so the timer already runs before the spider first appears, and the first
        /// move comes after _spiderHideTime.
        /// </summary>
        private bool _spiderIsShow;

        private void Awake()
        {
            _self = this;
        }
        public static void SetNewPosition()
        {
            _self.GoToNewPosition();
            _self.UpdateOnNewPos();
        }

        private void UpdateOnNewPos()
        {
            _spiderIsShow = true;
            _spider.Show(HideSpider);
          
        }

        private void HideSpider()
        { 
            _spiderIsShow = false;
            // Resets the timer, so each wait counts from the moment the spider hides.
            _spiderHideTimer = 0;
        }

        private void Update()
        {
            if (!_spiderIsShow)
            {
                _spiderHideTimer += Time.deltaTime;

                if (_spiderHideTimer >= _spiderHideTime)
                {
                    SetNewPosition();
                }
            }
        }
    }
}
