/*
 * Maps each Popup value to its prefab path through a fixed table of four entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Popups
{
    public class PopupDictionary
    {
        /// <summary>
        /// Lookup scans this list in order, so if a value appeared twice the first entry would win.
        /// </summary>
        private static List<PopupData> _popupsData = new List<PopupData>
            {
                new PopupData(Popup.UnlockLaboratory, "GUI/Popups/PopupUnlockLaboratory"),
                new PopupData(Popup.UnlockItem, "GUI/Popups/PopupUnlockItem"),
                new PopupData(Popup.Store, "GUI/Popups/PopupStore"),
                new PopupData(Popup.Sale, "GUI/Popups/PopupSale"),
            };

        /// <summary>
        /// Returns the first matching entry, or logs a message and returns null when the value has
        /// no entry; callers must handle that null.
        /// </summary>
        public static PopupData GetPopupData(Popup popupType)
        {
            var data = _popupsData.FirstOrDefault(a => a.PopupType == popupType);

            if (data == null)
            {
                Debug.Log("Missing data for Popup = " + popupType);
            }

            return data;
        }
    }
}
