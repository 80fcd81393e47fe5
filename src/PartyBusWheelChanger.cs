/*
 * Swaps the wheel model under this object to match an item data record. The resource name is a
 * prefix plus the record's resouce field, and it is loaded from the Resources "Wheel/" folder.
 * After the first call, UpdateWheel skips reloading when the current wheel already has that name.
 * Otherwise UpdateWheelItem loads the prefab, removes the old wheel and spawns the new one as a
 * child at this transform's position and rotation.
 */
using UnityEngine;

public class PartyBusWheelChanger : MonoBehaviour {

    public GameDataEditor.GDEItemData wheelData;

    public GameObject currentWheel;

    public GameObject wheelPrefab;

    private bool inited = false;
    //默认的车轮头
    public string wheelHeadName = "wheel_";

    public string ResourceName
    {
        get
        {
            return wheelHeadName + wheelData.resouce;
        }
    }

    public void UpdateWheel(GameDataEditor.GDEItemData data)
    {
        wheelData = data;
        // Because inited starts false, the first call always reloads, even if a matching wheel is
        // already present.
        if (inited
            && currentWheel != null
            && currentWheel.name == ResourceName)
        {
            return;
        }
        inited = true;
        UpdateWheelItem();
    }

    [ContextMenu("UpdateWheelItem")]
    public void UpdateWheelItem()
    {
        wheelPrefab = Resources.Load<GameObject>("Wheel/" + ResourceName);
        if (wheelPrefab != null)
        {
            DestroyOldWheel();
            currentWheel = Instantiate(wheelPrefab, transform.position, transform.rotation) as GameObject;
            currentWheel.transform.parent = transform;
            currentWheel.transform.localScale = wheelPrefab.transform.localScale;
            // The name is set to the prefab's name, dropping Unity's "(Clone)" suffix, so the name
            // check in UpdateWheel can match ResourceName on later calls.
            currentWheel.name = wheelPrefab.name;
        }
        else
        {
            Debug.Log("Can not fint target wheel :" + ResourceName);
        }
    }

    [ContextMenu("DestroyOldWheelItem")]
    private void DestroyOldWheel()
    {
        if (currentWheel == null)
        {
            // With no tracked wheel, every child is removed. The loop runs backwards because
            // unparenting a child shifts the indices of the ones after it.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Transform tran = transform.GetChild(i);
                tran.parent = null;
                DestroyWheel(tran.gameObject);
            }
        }
        else
        {
            DestroyWheel(currentWheel);
        }
    }

    private void DestroyWheel(GameObject wheel)
    {
        if (Application.isPlaying)
        {
            Destroy(wheel);
        }
        else
        {
            // Destroy is not allowed outside play mode, for example when this runs from the
            // context menu in the editor, so the immediate variant is used there.
            DestroyImmediate(wheel);
        }
    }
}
