/*
 * Adds one to the configured achievement's count each time the object is used, then asks
 * AchiveCheck to re-evaluate achievements, passing null, null and false.
 */
using UnityEngine;


using Assets.Scripts.Com.Achives;


namespace Assets.Scripts.Com.Rooms
{
    public class InteractiveObject_Achiver : MonoBehaviour
    {
        [SerializeField]
        private Enums.Achives _achive;

        public void AchiveEvent()
        {
            AchiveDirectory.AchivePlusOne(_achive);
            AchiveCheck.CheckAchiveForRecieved(null, null, false);
        }

    }
}
