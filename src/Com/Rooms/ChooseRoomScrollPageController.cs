/*
 * Tracks the active carousel page. RefreshPageState re-shows the previously active dot, hides the
 * dot at the new index, and moves the shared active marker onto that dot's position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class ChooseRoomScrollPageController : MonoBehaviour
    {
        [SerializeField] 
        private List<ChooseRoomScrollPage> _pages = new List<ChooseRoomScrollPage>();
        [SerializeField] 
        private Transform _activePage;

        private ChooseRoomScrollPage _currentActivePage;

        /// <summary>
        /// index must lie within _pages; on the first call there is no previous page to restore.
        /// </summary>
        public void RefreshPageState(int index)
        {
            if(_currentActivePage!=null)
                _currentActivePage.SetState(false);

            _currentActivePage = _pages[index];
            _currentActivePage.SetState(true);
            _activePage.position = _currentActivePage.transform.position;
        }
    }
}
