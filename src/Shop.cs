/*
 * Builds one purchase button for each shop data entry by cloning a template button in the scene.
 * FillInfo runs at Start and from the context menu; it reloads the data and rebuilds the buttons
 * only when their count no longer matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop : MonoBehaviour {

    public BuyCashButton cashPackPrefab;
    public List<BuyCashButton> cashPackList = new List<BuyCashButton>();
    public List<GameDataEditor.GDEShopData> shopDataList = new List<GameDataEditor.GDEShopData>();
    // Use this for initialization
	void Start () {
        
        FillInfo();
	}

    [ContextMenu("FillInfo")]
    public void FillInfo()
    {
        shopDataList = GDEDataExtensions.GetDataList<GameDataEditor.GDEShopData>();
        cashPackPrefab.gameObject.SetActive(false);
        // When the counts already match, the existing buttons are kept and are not refilled with
        // the new data.
        if (cashPackList.Count != 0 && cashPackList.Count != shopDataList.Count)
        {
            for (int i = 0; i < cashPackList.Count; i++)
            {
                if (cashPackList[i] != null)
                    Destroy(cashPackList[i].gameObject);
            }
            cashPackList.Clear();
        }
        if (cashPackList.Count == 0)
        {
            for (int i = 0; i < shopDataList.Count; i++)
            {
                // The template was deactivated above, so each clone starts inactive and is shown
                // only after its transform is set.
                BuyCashButton cashPack = Instantiate(cashPackPrefab);
                cashPack.transform.parent = cashPackPrefab.transform.parent;
                cashPack.transform.localPosition = cashPackPrefab.transform.localPosition;
                cashPack.transform.localRotation = cashPackPrefab.transform.localRotation;
                cashPack.transform.localScale = cashPackPrefab.transform.localScale;


                cashPack.gameObject.SetActive(true);
                // Setting sibling index i keeps the buttons under the shared parent in the same
                // order as the data list.
                cashPack.transform.SetSiblingIndex(i);
                cashPack.FillInfo(shopDataList[i]);
                cashPackList.Add(cashPack);
            }
        }
    }
}
