/*
 * Supplies the concrete request with a connection check that routes to the success and failure
 * callbacks, and a fixed service id that is written unquoted into the request body.
 */
using UnityEngine;
using LitJson;
using System.Security.Cryptography;

namespace Assets.Scripts.Com.Services.RichMedia {
    public class RichMediaRequest : AbstractRichMediaRequest {
        protected override void CheckInternet() {
            InternetConnection.CheckConnection(InternetSuccessful, InterntetFailed, InternetConnection.ConnectionLostMessage.none);
        }

        protected override string GetRichMediaServiceId() {
            // ID баннера для сетевой игрушки
            return 218.ToString();
        }
    }
}
