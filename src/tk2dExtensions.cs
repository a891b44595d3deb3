/*
 * Extension methods that fade or recolour tk2d text meshes and sprites with LeanTween. Each
 * ChangeAlpha and ChangeColor starts a linear LeanTween.value tween on the target's GameObject and
 * writes every tweened value back to the target's colour. They run the optional callback at the
 * end and return the LTDescr so callers can chain or cancel. ShowFromAlpha, HideToAlpha, the
 * animated SetAlpha and LerpColor are wrappers that fix the start or end values and drop the
 * descriptor.
 */
using System;
using UnityEngine;

public static class tk2dExtensions
{

    #region TextMesh

    /// <summary>
    /// Only alpha moves; red, green and blue are reread on every update, so a colour change made
    /// during the tween is kept. Example: fading from 0.2 to 1 over 0.5 seconds gives alpha 0.6 at
    /// 0.25 seconds.
    /// </summary>
    public static LTDescr ChangeAlpha(this tk2dTextMesh textMesh, float animationTime, float startAlphaValue, float endAlphaValue, Action completeCallback = null)
    {
        return LeanTween.value(textMesh.gameObject, startAlphaValue, endAlphaValue, animationTime).setEase(LeanTweenType.linear)
                            .setOnUpdate((float value) =>
                            {
                                textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, value);
                            })
                            .setOnComplete(() =>
                            {
                                if (completeCallback != null)
                                {
                                    completeCallback();
                                }
                            });

    }

    /// <summary>
    /// Starts from 0 whatever the current alpha is, so a text already at 0.8 snaps to invisible
    /// before fading in; HideToAlpha likewise snaps to 1 first.
    /// </summary>
    public static void ShowFromAlpha(this tk2dTextMesh textMesh, float animationTime, Action completeCallback = null)
    {
        ChangeAlpha(textMesh, animationTime, 0f, 1f, completeCallback);
    }

    public static void HideToAlpha(this tk2dTextMesh textMesh, float animationTime, Action completeCallback = null)
    {
        ChangeAlpha(textMesh, animationTime, 1f, 0f, completeCallback);
    }

    /// <summary>
    /// Instant, with no tween. Overload resolution by argument count picks this version for
    /// SetAlpha(alpha) and the animated one for SetAlpha(time, alpha).
    /// </summary>
    public static void SetAlpha(this tk2dTextMesh textMesh, float alpha)
    {
        textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, alpha);
    }

    /// <summary>
    /// Starts from the current alpha, so there is no jump; it has no callback and discards the
    /// descriptor.
    /// </summary>
    public static void SetAlpha(this tk2dTextMesh textMesh, float animationTime, float alpha)
    {
        ChangeAlpha(textMesh, animationTime, textMesh.color.a, alpha);
    }

    #endregion

    #region Sprite

    /// <summary>
    /// Same alpha tween as the text-mesh version, applied to any tk2dBaseSprite.
    /// </summary>
    public static LTDescr ChangeAlpha(this tk2dBaseSprite sprite, float animationTime, float startAlphaValue, float endAlphaValue, Action completeCallback = null)
    {
        return LeanTween.value(sprite.gameObject, startAlphaValue, endAlphaValue, animationTime).setEase(LeanTweenType.linear)
                                               .setOnUpdate((float value) =>
                                               {
                                                   sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, value);
                                               })
                                               .setOnComplete(() =>
                                               {
                                                   if (completeCallback != null)
                                                   {
                                                       completeCallback();
                                                   }
                                               });

    }

    public static void ShowFromAlpha(this tk2dBaseSprite sprite, float animationTime, Action completeCallback = null)
    {
        ChangeAlpha(sprite, animationTime, 0f, 1f, completeCallback);
    }

    public static void HideToAlpha(this tk2dBaseSprite sprite, float animationTime, Action completeCallback = null)
    {
        ChangeAlpha(sprite, animationTime, 1f, 0f, completeCallback);
    }

    public static void SetAlpha(this tk2dBaseSprite sprite, float alpha)
    {
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
    }

    public static void SetAlpha(this tk2dBaseSprite sprite, float animationTime, float alpha)
    {
        ChangeAlpha(sprite, animationTime, sprite.color.a, alpha);
    }
    #endregion

    #region Color

    /// <summary>
    /// Tweens all four channels, so unlike ChangeAlpha it also overwrites red, green and blue with
    /// the tweened colour.
    /// </summary>
    public static LTDescr ChangeColor(this tk2dTextMesh textMesh, float animationTime, Color startColorValue, Color endColorValue, Action completeCallback = null)
    {
        return LeanTween.value(textMesh.gameObject, startColorValue, endColorValue, animationTime).setEase(LeanTweenType.linear)
                            .setOnUpdate((Color value) =>
                            {
                                textMesh.color = value;
                            })
                            .setOnComplete(() =>
                            {
                                if (completeCallback != null)
                                {
                                    completeCallback();
                                }
                            });
    }

    /// <summary>
    /// Tweens from the current colour to color with no callback; use ChangeColor to get a callback
    /// or the descriptor.
    /// </summary>
    public static void LerpColor(this tk2dTextMesh textMesh, float animationTime, Color color)
    {
        ChangeColor(textMesh, animationTime, textMesh.color, color);
    }

    public static LTDescr ChangeColor(this tk2dBaseSprite sprite, float animationTime, Color startColorValue, Color endColorValue, Action completeCallback = null)
    {
        return LeanTween.value(sprite.gameObject, startColorValue, endColorValue, animationTime).setEase(LeanTweenType.linear)
                                               .setOnUpdate((Color value) =>
                                               {
                                                   sprite.color = value;
                                               })
                                               .setOnComplete(() =>
                                               {
                                                   if (completeCallback != null)
                                                   {
                                                       completeCallback();
                                                   }
                                               });
    }

    public static void LerpColor(this tk2dBaseSprite sprite, float animationTime, Color color)
    {
        ChangeColor(sprite, animationTime, sprite.color, color);
    }
    #endregion
}
