/*
 * Fades a 2D sprite's alpha from darkAlpha up to lightAlpha and back, then restarts. Each call
 * sets the dark colour, waits delayTime and runs a two-loop yoyo whose halves take period * 0.5
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

public class FlashLightPoint : PropertyAccessor
{
    public float delayTime = 3;
    public float period = 5;
    public float lightAlpha = 1;
    public float darkAlpha;
    public tk2dSprite pointSprite;
    public Color tempColor;

    public void Awake()
    {
        // Starts from the sprite's own colour and alpha, which FlashLight may replace before it
        // calls FlashPoint.
        tempColor = pointSprite.color;
        lightAlpha = tempColor.a;
    }

    public void FlashPoint()
    {
        tempColor.a = darkAlpha;
        pointSprite.color = tempColor;
        tempColor.a = lightAlpha;
        DOTween.To(()=> pointSprite.color, x => pointSprite.color = x, tempColor, period * 0.5f).OnComplete(FlashPoint).SetDelay(delayTime).SetLoops(2, LoopType.Yoyo);
    }
}
