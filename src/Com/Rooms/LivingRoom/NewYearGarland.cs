/*
 * Starts the living room garland animation only when the New Year tree item is not broken. The
 * check runs once in Start, so a later change to the tree's state has no effect during this scene.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Scenes;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms.LivingRoom
{
    public partial class NewYearGarland : MonoBehaviour
    {
        #region SerializeFields

        [SerializeField]
        private List<Transform> _garlandWps;

        [SerializeField]
        private Transform _glowingTransform;

        [SerializeField]
        private tk2dSprite _glowingSprite;

        #endregion

        #region PrivateMethodes

        private void Start()
        {
            if (!RoomItems.FindItemViaEnum(Enums.ItemType.L_NewYearTree).Broken)
            {                
                StartCoroutine(GarlandAnim());
            }            
        }

        #endregion
    }
}
