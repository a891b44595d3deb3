/*
 * Shows a hint bubble beside a broken part, mirroring it near the right edge and placing it above
 * or below the part by its height. It puts a copy of the part's help instrument inside the bubble
 * and strips all colliders so the hint can't be touched; HelpHide destroys the whole hint.
 */
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Com.Game
{
    public class HelpController : MonoBehaviour
    {
        private const int BubleUpID = 13;
        private const int BubleBottomID = 14;

        [SerializeField]
        private tk2dSprite _bubleSprite;
        [SerializeField]
        private Transform _bubleUpWP;
        [SerializeField]
        private Transform _bubleBottomWP;

        public void HelpShow(AbstractBrokenPart brokenPart)
        {
            if (brokenPart != null)
            {
                Vector3 brokenPos = brokenPart.GetPosition();
                // The hint sits 10 units lower on z than the part.
                transform.position = new Vector3(brokenPos.x, brokenPos.y, brokenPos.z - 10);            
				
                Vector3 scale = _bubleSprite.transform.localScale;
                // The bubble is mirrored when the part's x is past 1.72.
                if (transform.position.x > 1.72f)
                {
					_bubleSprite.transform.localScale = new Vector3(-scale.x, scale.y, scale.z);
                }
				
                GameObject t_instrument = Instantiate(brokenPart.GetHelpInstrument()) as GameObject;
                t_instrument.transform.parent = transform;
                // A part above y 0 gets the bottom bubble and waypoint, otherwise the upper ones.
                if (brokenPos.y > 0)
                {
                    _bubleSprite.SetSprite(BubleBottomID);
                    t_instrument.transform.position = _bubleBottomWP.position;
                }
                else
                {
                    _bubleSprite.SetSprite(BubleUpID);
                    t_instrument.transform.position = _bubleUpWP.position;
                }

                // This includes colliders on the spawned instrument, since it is already a child.
                gameObject.GetComponentsInChildren<Collider>().ToList().ForEach(a => Destroy(a));
            }
        }

        public void HelpHide()
        {
            Destroy(gameObject);
        }
    }
}
