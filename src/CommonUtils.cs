/*
 * Coroutines that fade a list of tk2d sprites or text meshes from startColor to endColor over time
 * seconds, after an optional delay. They update once per frame and finish by setting endColor
 * exactly. They must be run with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonUtils : MonoBehaviour
{
    public static IEnumerator LerpSpriteColor(List<tk2dSprite> sprites, float time, Color startColor, Color endColor, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        float elapsedTime = 0f;
        
        while (elapsedTime < time)
        {
            // The blend factor is elapsed time divided by duration. With time 2, after 0.5 s every
            // item is a quarter of the way to endColor.
            sprites.ForEach((a) => { a.color = Color.Lerp(startColor, endColor, (elapsedTime / time)); });
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        // The loop ends before the factor reaches 1, so this assignment makes the final color
        // exact; with time 0 it is the only change.
        sprites.ForEach((a) => { a.color = endColor; });
    }
    
    public static IEnumerator LerpSpriteColor(List<tk2dTextMesh> labels, float time, Color startColor, Color endColor, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        float elapsedTime = 0f;
        
        while (elapsedTime < time)
        {
            labels.ForEach((a) => { a.color = Color.Lerp(startColor, endColor, (elapsedTime / time)); });
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        
        labels.ForEach((a) => { a.color = endColor; });
    }
}
