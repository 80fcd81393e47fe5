/*
 * Builds the first-purchase list. It loads all unlock items, drops those with a negative
 * firstPurchaseListOrder and sorts the rest in ascending order. It then fills one
 * FirstPurchaseItem per entry, reusing existing buttons and instantiating the prefab where one is
 * missing.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using System;
using System.Collections.Generic;
using EnhancedUI;

public class FirstPurchaseFill : MonoBehaviour
{
	public FirstPurchaseItem itemPrefab;
    public Transform itemParent;
    public List<GDEUnLockItemData> items = new List<GDEUnLockItemData>();
    public List<FirstPurchaseItem> itemButtons = new List<FirstPurchaseItem>();

    public void CreateItems()
    {
        items = GDEDataExtensions.GetDataList<GDEUnLockItemData>();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].firstPurchaseListOrder < 0)
            {
                items.RemoveAt(i);
                // Stepping back rechecks the element that shifted into slot i.
                i--;
            }
        }

        // The subtraction gives ascending order: orders 3 and 1 give 2, which places b first.
        items.Sort((GDEUnLockItemData a, GDEUnLockItemData b) => {
            return a.firstPurchaseListOrder - b.firstPurchaseListOrder;
        });

		// A prefab kept under the same parent serves only as a template, so it is hidden.
		if (itemPrefab.transform.parent == itemParent) {
			itemPrefab.gameObject.SetActive (false);
		}

		for (int i = 0; i < items.Count; i++) {
            FirstPurchaseItem newItem = null;
			if (itemButtons.Count <= i || itemButtons [i] == null) {
                newItem = GameObject.Instantiate (itemPrefab);
				newItem.gameObject.SetActive (true);
				newItem.transform.SetParent (itemParent);
                newItem.transform.localPosition = itemPrefab.transform.localPosition;
                newItem.transform.localScale = itemPrefab.transform.localScale;
                if (itemButtons.Count <= i) itemButtons.Add(newItem);
				else itemButtons [i] = newItem;

                // Setting the sibling index to i keeps the on-screen order matching the sorted
                // list.
                newItem.transform.SetSiblingIndex(i);
            }else {
                newItem = itemButtons[i];
            }
			newItem.FillInfo (items[i]);
        }
    }

}
