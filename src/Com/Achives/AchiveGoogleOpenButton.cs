/*
 * Button that, when pressed, opens the Google Play achievements screen through the shared
 * GooglePlayManager singleton.
 */
using Assets.Scripts.Com.Cartoon;
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
    public class AchiveGoogleOpenButton : Button
    {

	    private void Start () 
        {
	    }
	
    	protected override void ButtonPressed()
	    {
	        SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
        }

    }
}
