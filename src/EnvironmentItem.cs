/*
 * Presents one scene as a selectable item whose two options are day and night. The base class's
 * generic option-one and option-two members read and write the scene data's day-time and
 * night-time fields. InitData loads both icons and, for a locked item that is not a house ad,
 * shows the icon for the stored time of day. Choosing an option swaps the icon before the base
 * class handles the choice.
 */
using UnityEngine;
using GameDataEditor;

public class EnvironmentItem : ModeOrEnvironmentItem <
    EnvironmentItem,
    GDESceneData,
    EnvironmentItemTimeButtons,
    EnvironmentSelect
>
{

    public Sprite dayTimeSprite;
    public Sprite nightTimeSprite;

    protected override EnvironmentItem item
    {
        get { return this; }
    }

    /// <summary>
    /// Option one is daytime, so false here means the night option is the current one.
    /// </summary>
    public override bool InOptionOne
    {
        get
        {
            return data.inDayTime;
        }
        set
        {
            data.inDayTime = value;
        }
    }

    public override bool optionOneUnlock
    {
        get
        {
            return data.dayTimeUnLock;
        }
        set
        {
            data.dayTimeUnLock = value;
        }
    }

    public override GDEUnLockItemData optionOneUnlockItem
    {
        get
        {
            return data.dayTimeUnLockItem;
        }
        set
        {
            data.dayTimeUnLockItem = value;
        }
    }

    public override bool optionTwoUnlock
    {
        get
        {
            return data.nightTimeUnLock;
        }
        set
        {
            data.nightTimeUnLock = value;
        }
    }

    public override GDEUnLockItemData optionTwoUnlockItem
    {
        get
        {
            return data.nightTimeUnLockItem;
        }
        set
        {
            data.nightTimeUnLockItem = value;
        }
    }

    public override void InitData(GDESceneData _data)
    {
        data = _data;
        // When the data is empty, the sprites and the object name keep their previous values and
        // only the base class runs.
        if (!data.IsNullOrEmpty())
        {
            dayTimeSprite = GetIcon(data, true);
            nightTimeSprite = GetIcon(data, false);

            gameObject.name = "Environment " + data.showName;
        }

        base.InitData(_data);

        // Locked items show the icon of whichever time is stored in the data; this runs after
        // base.InitData and uses the sprites loaded above.
        if(!isHouseAdItem && data.isunlock == false)
        {
            if(InOptionOne)
            {
                SetDaySprite();
            }
            else
            {
                SetNightSprite();
            }
        }
    }

    public override void OnOptionOne()
    {
        // Empty data leaves both the icon and the base option handling untouched.
        if(data.IsNullOrEmpty())
            return;

        SetDaySprite();

        base.OnOptionOne();
    }

    private void SetDaySprite()
    {
        icon.sprite = dayTimeSprite;
    }

    public override void OnOptionTwo()
    {
        if (data.IsNullOrEmpty())
            return;

        SetNightSprite();

        base.OnOptionTwo();
    }

    private void SetNightSprite()
    {
        icon.sprite = nightTimeSprite;
    }

    public override void UnlockSuccess()
    {
        base.UnlockSuccess();
    }

    public static Sprite GetIcon(GDESceneData _data, bool dayTime)
    {
        if (dayTime)
        {
            return Resources.Load<Sprite>(UnlockTypePanel.GetIconPath<GDESceneData>(_data));
        }

        // The night path is the day path with every "Day" substring replaced by "Night", so both
        // sprites must sit under Resources at matching paths; Resources.Load returns null when
        // nothing is found there.
        return Resources.Load<Sprite>(UnlockTypePanel.GetIconPath<GDESceneData>(_data).Replace("Day", "Night"));
    }
}
