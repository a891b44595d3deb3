/*
 * Shows the sale button only on Saturdays by the local clock and hides it on other days. On
 * Saturday it loops a z rotation shake after a 2 s delay.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com
{
 /// <summary>
 /// Кнопка открытия окна sale
 /// </summary>
    public class PopupSaleOpenButoon : PopupOpenButton
    {

        private void Start()
        {
            if (DateTime.Now.DayOfWeek != DayOfWeek.Saturday)
            {
                gameObject.SetActive(false);
                return;
            }
            iTween.ShakeRotation(gameObject, iTween.Hash("z", 4f, "delay", 2f, "time", 3f, "looptype", iTween.LoopType.loop));  
        }     
    } 
}
