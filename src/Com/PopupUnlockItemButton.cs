namespace Assets.Scripts.Com
{
    /// <summary>
    /// Кнопка разблокировки предмета
    /// </summary>
    public class PopupUnlockItemButton : Button
    {
        /// <summary>
        /// Unlocks with no price check or energy spent.
        /// </summary>
        protected override void ButtonAction()
        {
            PopupUnlockItem.UnlockItem();
        }
    }
}
