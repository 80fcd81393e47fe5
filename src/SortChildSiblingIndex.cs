/*
 * Reorders a transform's children in the hierarchy by a chosen comparison, and can fire a
 * UnityEvent on a timer. When autoFresh is set, Update counts down and invokes sortChildEvent once
 * per interval. Each SortChildSibilingBy method passes one ExtensityMethod comparison to
 * SortChildSibiling, which applies it to this component's own children. Because these methods take
 * no parameters, they can be bound as event listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine.Events;

public class SortChildSiblingIndex : MonoBehaviour
{
    public bool autoFresh = false;
    /// <summary>
    /// Starts at zero, so the first Update with autoFresh on fires the event at once.
    /// </summary>
    private float freshLeftTime = 0;
    public float freshIntervale = 1f;
    public UnityEvent sortChildEvent = new UnityEvent();
    void Start()
    {

    }

    void Update()
    {

        if (autoFresh)
        {
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0)
            {
                TriggeSortChildEvent();
                // Resets to the full interval instead of adding it, so any overshoot is dropped.
                // With freshIntervale 1 and 0.016 s frames, 1/0.016 is 62.5, so the event fires on
                // the 63rd frame, about every 1.008 s. An interval of zero or less fires on every
                // frame.
                freshLeftTime = freshIntervale;
            }
        }
    }

    [ContextMenu("TriggeSortChildEvent")]
    public void TriggeSortChildEvent()
    {
        sortChildEvent.Invoke();
    }

    public void SortChildSibilingByNatureName()
    {
        SortChildSibiling(ExtensityMethod.NameIncreaseComparison<Transform>);
    }

    public void SortChildSibilingByInstanceID()
    {
        SortChildSibiling(ExtensityMethod.InstanceIDIncreaseComparison);
    }

    public void SortChildSibilingByReverse()
    {
        SortChildSibiling(ExtensityMethod.SibilingDecreaseComparison);
    }

    public void SortChildSibilingByRandom()
    {
        SortChildSibiling(ExtensityMethod.RandomComparison);
    }

    public void SortChildSibilingByPositionX()
    {
        SortChildSibiling(ExtensityMethod.PositionIncreaseComparisonX);
    }
    public void SortChildSibilingByPositionY()
    {
        SortChildSibiling(ExtensityMethod.PositionIncreaseComparisonY);
    }
    public void SortChildSibilingByPositionZ()
    {
        SortChildSibiling(ExtensityMethod.PositionIncreaseComparisonZ);
    }


    public void SortChildSibilingByLocalPositionX()
    {
        SortChildSibiling(ExtensityMethod.LocalPositionIncreaseComparisonX);
    }
    public void SortChildSibilingByLocalPositionY()
    {
        SortChildSibiling(ExtensityMethod.LocalPositionIncreaseComparisonY);
    }
    public void SortChildSibilingByLocalPositionZ()
    {
        SortChildSibiling(ExtensityMethod.LocalPositionIncreaseComparisonZ);
    }


    public void SortChildSibilingByLocalScaleX()
    {
        SortChildSibiling(ExtensityMethod.LocalScaleIncreaseComparisonX);
    }
    public void SortChildSibilingByLocalScaleY()
    {
        SortChildSibiling(ExtensityMethod.LocalScaleIncreaseComparisonY);
    }
    public void SortChildSibilingByLocalScaleZ()
    {
        SortChildSibiling(ExtensityMethod.LocalScaleIncreaseComparisonZ);
    }


    public void SortChildSibiling(System.Comparison<Transform> comparison)
    {
        SortChildSibiling(transform, comparison);
    }

    public void SortChildSibiling(Transform parentRoot, System.Comparison<Transform> comparison)
    {

        // Children are copied out first because SetSiblingIndex renumbers siblings, which would
        // shift GetChild indices in the middle of the loop.
        List<Transform> list = new List<Transform>();

        for (int i = 0; i < parentRoot.childCount; i++)
        {
            list.Add(parentRoot.GetChild(i));
        }

        // List.Sort is unstable, so children that the comparison ranks as equal may end up in any
        // relative order.
        list.Sort((a, b) => { return comparison(a, b); });


        // Placing element i at index i in ascending order leaves the elements already placed at
        // indices 0 to i-1, so the final order matches the list. A parent with no children is left
        // unchanged.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetSiblingIndex(i);
        }
    }



}
