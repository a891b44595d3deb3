/*
 * Keeps the left stand animated from Start onward: every lamp blinks on its own fixed random
 * period and every arrow swings to random angles at random intervals, each through a coroutine
 * that restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class LeftStandController : MonoBehaviour
    {
         #region SerialisedFields

        [SerializeField]
        private List<Renderer> _lamps = new List<Renderer>();

        [SerializeField]
        private List<GameObject> _arrows = new List<GameObject>();

         #endregion

        #region ProtectedMethodes        

        #endregion

        #region PrivateMethodes

        private void Start()
        {
            foreach (var lamp in _lamps)
            {
                // Chosen once per lamp, so a lamp that draws 2.5 toggles every 2.5 seconds for its
                // whole life.
                var time = Random.Range(1f, 5f);
                StartCoroutine(TurnLampOnOff(lamp, time));
            }

            foreach (var arrow in _arrows)
            {
                StartCoroutine(RotateArrows(arrow));
            }
        }

        private IEnumerator TurnLampOnOff(Renderer lamp, float time)
        {
            yield return new WaitForSeconds(time);
            lamp.enabled = !lamp.enabled;
            // Starting a fresh coroutine with the same time keeps the period; the chain runs until
            // the object is destroyed or deactivated.
            StartCoroutine(TurnLampOnOff(lamp, time));
        }

        private IEnumerator RotateArrows(GameObject arrow)
        {
            yield return new WaitForSeconds(Random.Range(0.5f, 4f));
            // Each swing targets an absolute Z angle between -40 and 30 degrees over half a
            // second; easeOutBack overshoots slightly before settling.
            LeanTween.rotateZ(arrow, Random.Range(-40f, 30f), 0.5f)
                     .setEase(LeanTweenType.easeOutBack);
            StartCoroutine(RotateArrows(arrow));
        }

        #endregion
    }
}
