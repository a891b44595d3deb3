/*
 * When pressed, the button checks the connection and opens a fixed rating web address only if the
 * check succeeds; no callback is passed for failure.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.Voting
{
	public class VotingButton : Button 
	{
		protected override void ButtonAction ()
		{
			InternetConnection.CheckConnection (SuccessesInternet, null, InternetConnection.ConnectionLostMessage.transition);
		}

		private void SuccessesInternet ()
		{
			Application.OpenURL("http://rate.example/android/game_gp");
		}
	}
}
