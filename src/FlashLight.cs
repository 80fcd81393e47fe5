/*
 * Fades a garage light's intensity up and down without end. Once at start, it gives each flash
 * point a random timing, faces it away from its parent and can pull far points inward and lift
 * them. It then starts each point's own flash. The random sprite, scale, colour, timing and height
 * all come from the inspector ranges and lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class FlashLight : MonoBehaviour
{

    public Light garageLight;
    public float lightFadeSpeed;
    public Vector2 insitensityRangeValue;
    public float lightFadeDelayTime;

    public List<FlashLightPoint> flashPoints;
    public Vector2 periodRange;
    public Vector2 delayTimeRange;
    public bool rangeColor;
    public List<Color> rangeColorList;
    public bool rangeSpriteScale;
    public Vector2 rangeSpriteScaleValue;
    public bool rangeSprite;
    public List<tk2dSprite> rangeSpriteList;
    public bool rangeHeight;
    public Vector2 rangeHeightValue;
    public bool limitDistance;
    public float limitDistanceValue = 14;
    /// <summary>
    /// Scratch vector reused by every step of the loop in Start.
    /// </summary>
    private Vector3 limitPosition;

    public void FadeLight()
    {
        garageLight.intensity = insitensityRangeValue.x;
        // Each half of the yoyo lasts y / speed * 0.5 seconds, e.g. y 2 and speed 2 give 0.5 s up
        // and 0.5 s down after the delay; OnComplete calls FadeLight again, which snaps the
        // intensity back to x and repeats.
        HOTween.To(
                garageLight,
                insitensityRangeValue.y / lightFadeSpeed * 0.5f,
                new TweenParms().Prop("intensity", insitensityRangeValue.y)
                    .OnComplete(FadeLight)
                    .Delay(lightFadeDelayTime)
                    .Loops(2, LoopType.YoyoInverse)
            );
    }

    void Start()
    {
        FadeLight();

        for(int i=0; i<flashPoints.Count; ++i)
        {
            flashPoints[i].delayTime = Random.Range(delayTimeRange.x, delayTimeRange.y);
            flashPoints[i].period = Random.Range(periodRange.x, periodRange.y);

            // Forward becomes the horizontal direction from the parent to the point in world
            // space.
            limitPosition = flashPoints[i].transform.position - flashPoints[i].transform.parent.position;
            limitPosition.y = 0;
            flashPoints[i].transform.forward = limitPosition.normalized;

            if(rangeSpriteScale)
            {
                flashPoints[i].pointSprite.scale = Vector3.one * Random.Range(rangeSpriteScaleValue.x, rangeSpriteScaleValue.y);
            }

            if(rangeSprite && rangeSpriteList.Count > 0)
            {
                // Integer Random.Range excludes its upper bound, so the modulo yields 0 to Count -
                // 1, e.g. Count 3 gives 0..299 mod 3, which is 0, 1 or 2.
                flashPoints[i].pointSprite.spriteId = rangeSpriteList[Random.Range(0, rangeSpriteList.Count * 100) % rangeSpriteList.Count].spriteId;
            }

            if(rangeColor && rangeColorList.Count > 0)
            {
                flashPoints[i].tempColor = rangeColorList[Random.Range(0, rangeColorList.Count * 100) % rangeColorList.Count];
                // The flash peaks at the chosen colour's own alpha.
                flashPoints[i].lightAlpha = flashPoints[i].tempColor.a;
            }
            // The flash starts once its colour is chosen, and flashes in that colour.
            flashPoints[i].FlashPoint();

            if(limitDistance)
            {
                limitPosition = flashPoints[i].transform.localPosition;
                limitPosition.y = 0;
                if (limitPosition.magnitude > limitDistanceValue)
                {
                    // A horizontal distance r beyond the limit d is reflected inward to 2d - r,
                    // e.g. d 14 and r 16 give 12; r above 2d gives a negative length, placing the
                    // point r - 2d from the parent on the opposite side.
                    limitPosition = limitPosition.normalized * (limitDistanceValue * 2 - limitPosition.magnitude);
                    limitPosition.y = flashPoints[i].transform.localPosition.y;
                    flashPoints[i].transform.localPosition = limitPosition;
                }
            }

            if(rangeHeight)
            {
                limitPosition = flashPoints[i].transform.localPosition;
                // This check uses the full local distance, height included, and limitDistanceValue
                // even when limitDistance is off, so only points still beyond that distance get a
                // random height.
                if (limitPosition.magnitude > limitDistanceValue)
                {
                    limitPosition.y = Random.Range(rangeHeightValue.x, rangeHeightValue.y);
                    flashPoints[i].transform.localPosition = limitPosition;
                }
            }
        }
    }

    void Update()
    {

    }
}
