/*
 * Plays a short one-shot animation of its own object and then destroys it. Child sprites are
 * hidden, then shown again after the start delay; the object shrinks to 0.4 scale and slides to a
 * fixed world position.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.Com.Game
{
    public class HelpTrashBasket : MonoBehaviour
    {
        public static float _showTimeDelay = 5f;

        private List<tk2dSprite> _sprites;

        Vector2 TrashBasketCoords = new Vector2(1.38f, -4.73f);


        void Start()
        {
            _sprites = GetComponentsInChildren<tk2dSprite>().ToList();
            StartCoroutine(ShowHand(0f));
        }

        IEnumerator ShowHand(float startDelay)
        {
            _sprites.ForEach(a => a.renderer.enabled = false);
            yield return new WaitForSeconds(startDelay);
            _sprites.ForEach(a => a.renderer.enabled = true);
            yield return new WaitForSeconds(0.5f);

            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.3f,
                                                  "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(gameObject, iTween.Hash("x", TrashBasketCoords.x, "y", TrashBasketCoords.y, "time", 0.5f,
                                                  "easetype", iTween.EaseType.linear));
            // Waits 0.2 seconds beyond the 0.5-second move, so the move ends before Destroy. With
            // Start's zero delay, the object lives about 1.5 seconds.
            yield return new WaitForSeconds(0.7f);

            Destroy(gameObject);
        }
    }
}
