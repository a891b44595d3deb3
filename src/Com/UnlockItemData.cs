/*
 * One row of the unlock table: item type, battery price and the Resources path of its preview
 * prefab, as read by PopupUnlockItem.
 */
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class UnlockItemData
    {
        public Enums.ItemType Item;
        public int Price;
        public string ResourcesPath;

        public UnlockItemData(Enums.ItemType item, int price, string resourcesPath)
        {
            Item = item;
            Price = price;
            ResourcesPath = resourcesPath;
        }
        
    }
}
