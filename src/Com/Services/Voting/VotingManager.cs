/*
 * Concrete voting manager: it hands parent control to AbstractParentControl along with the base
 * class's completion callback. Once a vote finishes, it calls
 * AbstractRichMediaRequest.SetIsShowRichMediaOnResume with false.
 */
using System;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;
using Assets.Scripts.Com.Services.RichMedia;

namespace Assets.Scripts.Com.Services.Voting
{
	public class VotingManager : AbstractVotingManager 
	{
		private NativeWindowLabels _labels;
		
		protected override void StartVoting ()
		{
		}

		protected override NativeWindowLabels GetVotingWindowLabels ()
		{
			return _labels;
		}

		protected override void StartParentControl (Action completeControl)
		{
			AbstractParentControl.StartControl (completeControl);
		}

		protected override void OnVoting ()
		{
			AbstractRichMediaRequest.SetIsShowRichMediaOnResume (false);
		}
	}
}
