/*
 * Swaps a UI Image between the sprites in icons, index 0 for normal and 1 for selected, and
 * resizes it to the sprite's native size. Static helpers apply the same change to every non-null
 * button in a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwoStateButton : MonoBehaviour {

    public string buttonName;
    public Sprite[] icons;
    UnityEngine.UI.Image _Image;
    public UnityEngine.UI.Image GetImage
    {
        get
        {
            // The Image is looked up once and cached for later calls.
            if (_Image == null)
            {
                _Image = GetComponent<UnityEngine.UI.Image>();
            }
            return _Image;
        }
    }

    [ContextMenu("ChangeToNormal")]
    public void ChangeToNormal()
    {
        GetImage.sprite = icons[0];
        // SetNativeSize matches the rect to the new sprite's pixel size, so icons of different
        // sizes are shown unscaled.
        GetImage.SetNativeSize();
    }

    [ContextMenu("ChangeToSelect")]
    public void ChangeToSelect()
    {
        GetImage.sprite = icons[1];
        GetImage.SetNativeSize();
    }

    public void ChangeTo(int id)
    {
        // Any index within icons is accepted, not just the two states.
        GetImage.sprite = icons[id];
        GetImage.SetNativeSize();
    }

    public static void ChangeToNormal(List<TwoStateButton> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                list[i].ChangeToNormal();
            }
        }
    }

    public static void ChangeToSelect(List<TwoStateButton> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                list[i].ChangeToSelect();
            }
        }
    }

    public static void ChangeTo(List<TwoStateButton> list,int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                list[i].ChangeTo(id);
            }
        }
    }

}
