/*
 * Swings a meter line once per second: it snaps back to its starting local position and eases to
 * the mirrored x (start x 0.4 goes to -0.4) over 0.33 s, then rests there until the next cycle.
 */
using UnityEngine;

public class ElectrickMeterLine : MonoBehaviour
{

    private Vector3 _startPos;


    private void Start()
    {
        _startPos = transform.localPosition;
        InvokeRepeating("MoveLine", 0.1f, 1f);
    }

    private void MoveLine()
    {
        transform.localPosition = _startPos;

        iTween.MoveTo(gameObject, iTween.Hash("x", -_startPos.x, "islocal", true, "time", 0.33f, "easetype", iTween.EaseType.easeInOutQuad));
    }
}
