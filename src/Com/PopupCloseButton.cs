namespace Assets.Scripts.Com
{
    /// <summary>
    /// Кнопка закрыть окно
    /// </summary>
    public class PopupCloseButton:Button
    {
        /// <summary>
        /// Hides whichever popup PopupManager holds.
        /// </summary>
        protected override void ButtonAction()
        {
            PopupManager.HidePopup();
        }
    }
}
