
/*
 * Restore button that deactivates its own object in Awake. On tap, after the base flow, it checks
 * the connection with the restore message and restores purchases on success.
 */
namespace Assets.Scripts.Com.Services.InApp
{
    public class InAppRestoreButton : InAppAbstractButton
    {
        protected override void Awake()
        {
            base.Awake();

            gameObject.SetActive(false);
        }

        protected override void CheckInternet()
        {
            InternetConnection.CheckConnection(InternetSucces, InternetFailed, InternetConnection.ConnectionLostMessage.restore);
        }

        protected override void InternetSucces()
        {
            InAppEventListiner.RestorePurchases();
        }
    }
}
