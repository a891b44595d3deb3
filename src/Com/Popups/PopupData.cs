/*
 * Pairs a Popup value with the Resources path of its prefab; PopupDictionary holds one such pair
 * per popup.
 */
namespace Assets.Scripts.Com.Popups
{
    public class PopupData
    {
        public Popup PopupType;
        public string ResourcesPath;

        public PopupData(Popup popupType, string resourcesPath)
        {
            PopupType = popupType;
            ResourcesPath = resourcesPath;
        }
    }
}
