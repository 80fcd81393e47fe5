/*
 * Builds a rotating carousel of selectable items from game data records and keeps its state in
 * step with the rotation component. Start subscribes to the purchase notification and the
 * rotation's events, then calls Init, which loads the records, clones one item per record under
 * the rotation root and lays them out. Each frame, Update rescales and fades every item by its
 * distance from the pivots, and re-sorts siblings when rotation movement stops. Page changes go
 * through NowSelectItemChange, which updates currentPageItem, the option buttons' target and each
 * item's selected and lock state. Clicking an item either posts a notification on the house-ad
 * page or rotates to that item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using GameDataEditor;

/// <summary>
/// T4 is the concrete subclass itself, so each item can be handed its own selector type through the
/// selector property.
/// </summary>
public class ModeOrEnvironmentSelect<T1, T2, T3, T4> : MonoBehaviour
    where T1 : ModeOrEnvironmentItem<T1, T2, T3, T4>
    where T2 : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
    where T3 : ModeOrEnvironmentItemOptionButtons<T1, T2, T3, T4>
    where T4 : ModeOrEnvironmentSelect<T1, T2, T3, T4>
{
    public T1 currentPageItem;
    public T1 itemPrefab;
    public T3 optionButton;
    public bool hideOtherUnlockPanel = true;
    public SetPositionCircles rotationRoot;
    public SelectTypeRotation selectTypeRotation;
    public SortChildSiblingIndex sortChild;
    public RectTransform tempItemPivot;

    public RectTransform scalePivot;
    public Vector2 localPositionRange;
    public Vector3 minScale;
    public Vector3 maxScale;
    /// <summary>
    /// Per-item distance to scalePivot, indexed like itemList and grown lazily by
    /// FreshScaleAndAlpha.
    /// </summary>
    private List<float> distanceOffsetList = new List<float>();

    public RectTransform alphaPivot;
    public Vector2 zPositionRange;
    public Vector2 positionAlphaRange;
    /// <summary>
    /// Per-item z offset from alphaPivot, indexed like itemList and grown lazily like
    /// distanceOffsetList.
    /// </summary>
    private List<float> zPositionOffsetList = new List<float>();
    /// <summary>
    /// Cleared by the first Init, so later Inits, such as after a purchase, keep the page that is
    /// already shown.
    /// </summary>
    public bool setInitPage = true;

    public bool inHouseAdPage
    {
        get
        {
            // A null current item also counts as the house-ad page, so callers such as OnNext bail
            // out before Init has picked a page.
            return currentPageItem == null || currentPageItem.isHouseAdItem;
        }
    }

    public bool NextActionAvailable
    {
        get
        {
            return currentPageItem != null && currentPageItem.NextActionAvailable;
        }
    }

    public bool addHouseAdItem = true;
    public List<T2> datas = new List<T2>();
    public List<T1> itemList = new List<T1>();
    /// <summary>
    /// Page that the first Init jumps to; subclasses override it.
    /// </summary>
    public virtual int initPageIndex
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// By default this looks up a T4 component on the same object; each item receives this value in
    /// Init.
    /// </summary>
    public virtual T4 selector
    { get { return GetComponent<T4>(); } }

    public bool elementClickRotation = true;
    public bool elementClickRotationLimitNearBy = true;

    /// <summary>
    /// Last seen value of selectTypeRotation.inMoving, so Update reacts only when movement starts
    /// or stops.
    /// </summary>
    private bool preInMoving;

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "PurchaseRewardEvent");
        selectTypeRotation.pageEndDragEvnet.AddListener(EndDragEvent);
        selectTypeRotation.pageChangeEvent.AddListener(NowSelectItemChange);
        Init();
    }

    void Update()
    {
        FreshScaleAndAlpha();

        // When movement starts, sortChild is enabled to keep sorting; when it stops, one final
        // sort runs and sortChild is then disabled.
        if (preInMoving != selectTypeRotation.inMoving)
        {
            preInMoving = selectTypeRotation.inMoving;
            if (!preInMoving)
                sortChild.TriggeSortChildEvent();

            sortChild.enabled = preInMoving;
        }
    }

    [ContextMenu("FreshScaleAndAlpha")]
    public void FreshScaleAndAlpha()
    {
        if (tempItemPivot == null)
            return;
        

        for (int i = 0; i < itemList.Count; i++)
        {
            // The shared helper is moved onto the item so the item's position can be read as
            // tempItemPivot's local position.
            tempItemPivot.position = itemList[i].transform.position;

            if (scalePivot != null)
            {
                if (distanceOffsetList.Count <= i)
                    distanceOffsetList.Add(0);
                
                var distance = (scalePivot.localPosition - tempItemPivot.localPosition).magnitude;
                distanceOffsetList[i] = distance;
                // With localPositionRange (100, 300) and a distance of 200, InverseLerp gives 0.5,
                // so the scale lands halfway between minScale and maxScale; distances outside the
                // range clamp to one end.
                itemList[i].transform.localScale = Vector3.Lerp(minScale, maxScale, Mathf.InverseLerp(localPositionRange.x, localPositionRange.y, distance));
            }

            if (alphaPivot != null)
            {
                if (zPositionOffsetList.Count <= i)
                    zPositionOffsetList.Add(0);

                float offset = alphaPivot.localPosition.z - tempItemPivot.localPosition.z;
                zPositionOffsetList[i] = offset;
                // The z offset is mapped the same way: an offset at zPositionRange.x gives alpha
                // positionAlphaRange.x, and one at zPositionRange.y gives positionAlphaRange.y.
                itemList[i].canvasGroup.alpha = Mathf.Lerp(positionAlphaRange.x, positionAlphaRange.y, Mathf.InverseLerp(zPositionRange.x, zPositionRange.y, offset));
            }
        }
    }

    /// <summary>
    /// Called by notification name; clearing datas makes Init reload the records, while the
    /// existing items are reused and rebound.
    /// </summary>
    public void PurchaseRewardEvent()
    {
        datas.Clear();
        Init();
    }
    public virtual void Init()
    {
        // Records load only when the list is empty; the house-ad slot is a default T2 appended
        // last, so 5 records give 6 pages.
        if (datas.Count == 0)
        {
            datas = GDEDataExtensions.GetDataList<T2>();
            if (addHouseAdItem)
                datas.Add(default(T2));
        }

        // The first run clones the items; later runs rebind them by index and rely on datas being
        // at least as long as itemList.
        if (itemList.Count == 0)
        {
            for (int i = 0; i < datas.Count; ++i)
            {
                // optionButtons and selector are set before InitData, so they are already in place
                // while the item binds its record.
                T1 item = Instantiate(itemPrefab);
                item.ToggleSelect(false);
                item.optionButtons = optionButton;
                item.selector = selector;
                item.InitData(datas[i]);

                item.transform.SetParent(rotationRoot.transform);
                item.transform.SetSiblingIndex(i);
                item.transform.localScale = itemPrefab.transform.localScale;

                if (item.button != null)
                    item.button.onClick.AddListener(() => OnClickItem(item));
                if (item.eventTrigger != null)
                {
                    // Drags that start on an item are forwarded to the rotation component, so
                    // dragging an item turns the carousel.
                    item.eventTrigger.AddPointerEventListener(EventTriggerType.Drag, selectTypeRotation.OnDrag);
                    item.eventTrigger.AddPointerEventListener(EventTriggerType.EndDrag, selectTypeRotation.OnEndDrag);
                }

                itemList.Add(item);
            }
            // The template is hidden once all clones exist.
            itemPrefab.gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                itemList[i].InitData(datas[i]);
            }
        }

        if (setInitPage) 
        {
            setInitPage = false;
            selectTypeRotation.SetAndClampNowPageIndex(initPageIndex, true);
        }

        SetPositionAndSortItems();
        NowSelectItemChange();
        // Another sort is scheduled one second later through a delayed tween call.
        DOVirtual.DelayedCall(1, () =>
            {
                sortChild.TriggeSortChildEvent();
            });
    }

    /// <summary>
    /// Sibling order is reset to list order before layout, because sortChild reorders siblings.
    /// </summary>
    public void SetPositionAndSortItems()
    {
        // reset anchorPosition && sortSibling
        for (int i = 0; i < itemList.Count; ++i)
        {
            itemList[i].transform.SetSiblingIndex(i);
        }
        rotationRoot.SetElementPosition();
        sortChild.TriggeSortChildEvent();
    }

    public void NowSelectItemChange()
    {
        // nowPage indexes itemList directly, so page numbers and item indices are the same.
        currentPageItem = itemList[selectTypeRotation.nowPage];
        optionButton.targetModeItem = currentPageItem;
        sortChild.TriggeSortChildEvent();
        for (int i = 0; i < itemList.Count; ++i)
        {
            // Every lock panel stays shown when hideOtherUnlockPanel is false; otherwise only the
            // current item's lock panel is shown.
            ToggleItem.ToggleItemState(itemList[i].lockitemToggleItem, !hideOtherUnlockPanel || itemList[i] == currentPageItem);
            itemList[i].ToggleSelect(itemList[i] == currentPageItem);
        }

        
    }

    public void EndDragEvent(int direction)
    {
        if (datas[selectTypeRotation.nowPage].IsNullOrEmpty()) // house
        {
        }
    }

    public void AutoHouseAdPageNextItem()
    {
        AutoHouseAdPageNextItem(selectTypeRotation.lastChangeDirection);
    }

    /// <summary>
    /// Without looping, the step is reversed at either end: on the last page, direction +1 becomes
    /// PageStep(-1), so the carousel moves back off the house-ad page.
    /// </summary>
    public void AutoHouseAdPageNextItem(int direction)
    {
        if (!inHouseAdPage)
            return;
        if (!selectTypeRotation.loop)
            if (selectTypeRotation.IsFirstPage || selectTypeRotation.IsLastPage)
                selectTypeRotation.PageStep(-direction);
            else
                selectTypeRotation.PageStep(direction);
        else
            selectTypeRotation.PageStep(direction);
    }

    /// <summary>
    /// Unlock hooks for subclasses; they do nothing here.
    /// </summary>
    public virtual void UnlockSuccess(T1 item)
    {
    }

    public virtual void UnlockOptionOneSuccess(T1 item)
    {
    }

    public virtual void UnlockOptionTwoSuccess(T1 item)
    {
    }

    /// <summary>
    /// Clicking the current item acts only on the house-ad page; clicking any other item may rotate
    /// to it.
    /// </summary>
    public void OnClickItem(T1 item)
    {
        if (item == currentPageItem)
        {
            if (item.isHouseAdItem)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "ShowNewGamesPanel");
                return;
            }
        }
        else
        {
            if (elementClickRotation)
            {
                var index = itemList.IndexOf(item);
                // With 6 items and page 0, indices 1 and 5 count as neighbours because a
                // difference of Count - 1 wraps around; index 3 is ignored while the nearby limit
                // is on.
                if (!elementClickRotationLimitNearBy || Mathf.Abs(index - selectTypeRotation.nowPage) == 1 || Mathf.Abs(index - selectTypeRotation.nowPage) == (itemList.Count - 1))
                {
                    selectTypeRotation.SetAndClampNowPageIndex(index);
                    // The end-drag event is raised so listeners react as they would after a real
                    // drag.
                    selectTypeRotation.TriggerPageEndDragEvent();
                }
            }
        }
    }
}
