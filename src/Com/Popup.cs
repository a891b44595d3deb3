namespace Assets.Scripts.Com
{
    /// <summary>
    /// Popup windows that PopupManager can show; each has one entry in PopupDictionary.
    /// </summary>
    public enum Popup
    {
        UnlockLaboratory,
        UnlockItem,
        Store,
        Sale
    }
}
