/*
 * Animates collected batteries flying from where this prefab is instantiated to a target point.
 * ShowAnimation starts one coroutine per child element. Each element waits a random time, grows
 * slightly, follows a randomly bent spline and then shrinks away, and the whole object destroys
 * itself after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Battery.Views {
    public class BatteryRecievedAnimation : MonoBehaviour {
        [SerializeField]
        List<GameObject> _curElements = new List<GameObject>();
        Vector2 _deltaPath;
        Vector3 _endOfPath;
        public void ShowAnimation(int count, Vector3 endPoint) {
            _endOfPath = endPoint;
            // The straight line to the target is split into thirds; for start (0,0) and end (9,3)
            // the step is (3,1).
            _deltaPath.x = (_endOfPath.x - transform.position.x) / 3;
            _deltaPath.y = (_endOfPath.y - transform.position.y) / 3;
            for (int i = 0; i < count; i++) {
                StartCoroutine(CurrencyAnim(_curElements[i]));
            }

            Destroy(gameObject, 3f);
        }

        IEnumerator CurrencyAnim(GameObject element) {
            yield return new WaitForSeconds(Random.Range(0f, 0.8f));
            var path = GetPath(Random.Range(-1, 1f) > 0 ? 1 : -1);
            var scale = Random.Range(0.8f, 1f);
            LeanTween.scale(element, new Vector3(scale, scale, element.transform.localScale.z), 0.2f);
            LeanTween.moveSpline(element, path, 1).setEase(LeanTweenType.linear);
            yield return new WaitForSeconds(0.9f);
            LeanTween.scale(element, new Vector3(0f, 0f, element.transform.localScale.z), 0.1f);
        }

        Vector3[] GetPath(int direction) {
            var path = new List<Vector3>();
            path.Add(transform.position);
            for (int i = 0; i < 3; i++) {
                // From the second point on, y is shifted by 0.5 to 1 step in the chosen direction,
                // bending the path up or down.
                path.Add(new Vector3(transform.position.x + _deltaPath.x * i, transform.position.y + _deltaPath.y * i + (i > 0 ? Random.Range(0.5f, 1f) * _deltaPath.y * direction : 0), transform.position.z));
            }

            // Start and end each appear twice because LeanTween splines use the first and last
            // points as control handles.
            path.Add(_endOfPath);
            path.Add(_endOfPath);
            return path.ToArray();
        }
    }
}
