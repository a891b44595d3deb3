/*
 * Reveals the listed pixel sprites one at a time in random order, about every 0.01 s, until the
 * list runs out.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Com;
using UnityEngine;

public class CytanexPixelsAnimation : MonoBehaviour
{
    #region Public Variables

    [SerializeField] private List<tk2dSprite> _pixelsObjects = new List<tk2dSprite>();

    #endregion

    public void StartAnim()
    {
         StartCoroutine(PixelTurnOn());
    }

    IEnumerator PixelTurnOn()
    {
        if (_pixelsObjects.Count > 0)
        {
            // Each pass shows one item taken by RemoveRandomItem and restarts the coroutine until
            // the list is empty, so the sequence plays once.
            _pixelsObjects.RemoveRandomItem().ShowFromAlpha(0.1f);

            yield return new WaitForSeconds(0.01f);

            StartCoroutine(PixelTurnOn());
        } 
    }
}
