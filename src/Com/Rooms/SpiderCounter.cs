/*
 * Holds the spider counter label, a static instance slot, achievement data and three fixed label
 * scales; RoomSpider calls the static UpdateLabel after each spider tap.
 */
using Assets.Scripts.Com.Achives;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class SpiderCounter : MonoBehaviour
    {
        #region SerialisedFields

        [SerializeField]
        private tk2dTextMesh _label;

        #endregion

        #region PrivateFields

        private static SpiderCounter _instance;
        private AchiveData _achive;

        #endregion

        #region ProtectedMethodes

        /// <summary>
        /// The three scales shrink X and Y from 0.6 to 0.5 to 0.3, with Z kept at 1.
        /// </summary>
        private static readonly Vector3 ScalePerTwo = new Vector3(0.6f, 0.6f, 1);
        private static readonly Vector3 ScalePerThree = new Vector3(0.5f, 0.5f, 1);
        private static readonly Vector3 ScalePerFour = new Vector3(0.3f, 0.3f, 1);

        #endregion

        #region PrivateMethodes

        private void Awake()
        {
           
        }

        #endregion

        #region Methodes

        public static void UpdateLabel()
        {
        }

        #endregion
    }
}
