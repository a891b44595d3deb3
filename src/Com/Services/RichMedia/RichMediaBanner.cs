/*
 * Gives the banner its language from the localization manager and sends a banner click through the
 * parent control. The control's success callback switches the banner off and opens its link.
 */
using LitJson;
using UnityEngine;
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Services.RichMedia {
    public class RichMediaBanner : AbstractRichMediaBanner {

        protected override string GetLang() {
            // запрос локали
            return LocalizationManager.GetLang();
            
        }

        protected override void Transition() {
            AbstractParentControl.StartControl(ParentControlComplite);
        }
    }
}
