/*
 * Uses a launch counter kept in PlayerPrefs to decide whether to show a rate prompt, and raises
 * the static votingComplite event when the flow ends. Subclasses call InternetSuccessful or
 * InternetFailed after a connection check, supply the window labels, and override
 * StartParentControl and OnVoting. The rate path runs parent control; half a second after its
 * callback, it marks voting as done and calls OnVoting.
 */
using System;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Voting
{
    public class AbstractVotingManager : MonoBehaviour
    {
        public const string CountStartPrefsName = "COUNT_START_GAME";
        public const string VotingAvalibalPrefsName = "AVALIBAL_VOTING";

        protected const string ButtonRateRU = "Да, с удовольствием!";
        protected const string ButtonRateEN = "Rate";

        protected const string ButtonLaterRU = "Не сейчас, позже";
        protected const string ButtonLaterEN = "Remind me later";

        protected const string ButtonNotShowRU = "Не очень";
        protected const string ButtonNotShowEN = "Do not show again";

        public static event Action votingComplite;

        private static AbstractVotingManager _instance;

        [SerializeField]
        private string _productId = string.Empty;

        private void Awake()
        {
            // The first instance is kept as a singleton that survives scene loads, and later
            // copies destroy their own GameObject. The static methods below work through the
            // instance kept here.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnEnable()
        {
            
        }

        private void OnDisable()
        {
           
        }

        private void Start()
        {
            
        }

        protected virtual void StartVoting()
        {

        }

        protected void InternetSuccessful()
        {
            var countStart = PlayerPrefs.GetInt(CountStartPrefsName, 0);
            countStart++;

            PlayerPrefs.SetInt(CountStartPrefsName, countStart);

            // Each successful check bumps the counter before testing it. On a fresh install, calls
            // one to four only raise the completion event, and the fifth shows the prompt unless
            // voting is already marked as done.
            if (countStart >= 5 && PlayerPrefs.GetInt(VotingAvalibalPrefsName, 0)==0)
            {
                ShowVoting();
            }
            else
            {
                VotingComplete();
            }
        }

        protected void InternetFailed()
        {
            VotingComplete();
        }

        private static void ShowVoting()
        {
            var votingWindowLabels = _instance.GetVotingWindowLabels();
        }

        protected virtual NativeWindowLabels GetVotingWindowLabels()
        {
            return null;
        }

        

        private void alertButtonClicked(string text)
        {
			// A click is matched against the fixed Russian and English captions and against the
			// localized caption. Text that matches none of them still reaches VotingComplete
			// below.
			if (text.Equals(ButtonRateRU) || text.Equals(ButtonRateEN) || text.Equals(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.VotingButtonRate).Text))
            {
                VotingButtonAction();
            }
			else if (text.Equals(ButtonLaterRU) || text.Equals(ButtonLaterEN) || text.Equals(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.VotingButtonLater).Text))
            {
                LaterVoting();
            }
			else if (text.Equals(ButtonNotShowRU) || text.Equals(ButtonNotShowEN) || text.Equals(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.VotingButtonNever).Text))
            {
                NeverVoting();
            }

            VotingComplete();
        }

        public static void VotingButtonAction()
        {
			// This goes through the static _instance, so it throws if no manager has woken up.
			// ParentControlComplite is handed to the subclass as the completion callback.
			_instance.StartParentControl(_instance.ParentControlComplite);
        }

        protected void VotingComplete()
        {
            if (votingComplite != null)
            {
                votingComplite();
            }
        }

		protected virtual void StartParentControl(Action completeControl)
		{
			
		}

		protected void ParentControlComplite()
		{
			// Invoke finds the method by its name, so renaming Voting would silently stop this
			// step.
			Invoke("Voting", 0.5f);
		}

		private void Voting()
		{
			PlayerPrefs.SetInt(VotingAvalibalPrefsName, 1);

			OnVoting ();
		}

		protected virtual void OnVoting ()
		{
		}

        private void LaterVoting()
        {
            // Resetting the counter means five more successful checks must pass before the prompt
            // shows again.
            PlayerPrefs.SetInt(CountStartPrefsName, 0);
        }

        private void NeverVoting()
        {
            PlayerPrefs.SetInt(VotingAvalibalPrefsName, 1);
        }
    }
}
