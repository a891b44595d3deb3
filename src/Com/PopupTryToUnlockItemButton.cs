namespace Assets.Scripts.Com
{
    /// <summary>
    /// Кнопка попытки разблокировать предмет
    /// </summary>
    public class PopupTryToUnlockItemButton : Button
    {
        /// <summary>
        /// Spends energy if enough, otherwise starts a purchase flow.
        /// </summary>
        protected override void ButtonAction()
        {
            PopupUnlockItem.TryToUnlockItem();
        }
    } 
}
