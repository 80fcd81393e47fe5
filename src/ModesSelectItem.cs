/*
 * Mode item bound to a game mode record. The option one and two properties read and write the
 * record's one-way and two-way fields, and InitData derives gameMode from the record key, using
 * None for the house-ad slot.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using GameDataEditor;

public class ModesSelectItem : ModeOrEnvironmentItem<ModesSelectItem, GDEGameModeData, ModesSelectItemLaneButton, ModesSelect>
{
    protected override ModesSelectItem item
    {
        get
        {
            return this;
        }
    }

    public GDEGameModeDataKeys gameMode;

    public override bool InOptionOne
    {
        get { return data.inOneWayFlag; }
        set { data.inOneWayFlag = value; }
    }

    public override bool optionOneUnlock
    {
        get { return data.oneWayUnLock; }
        set { data.oneWayUnLock = value; }
    }

    public override GDEUnLockItemData optionOneUnlockItem
    {
        get { return data.oneWayUnLockItem; }
        set { data.oneWayUnLockItem = value; }
    }

    public override bool optionTwoUnlock
    {
        get { return data.twoWayUnLock; }
        set { data.twoWayUnLock = value; }
    }

    public override GDEUnLockItemData optionTwoUnlockItem
    {
        get { return data.twoWayUnLockItem; }
        set { data.twoWayUnLockItem = value; }
    }

    public override void InitData(GDEGameModeData _data)
    {
        base.InitData(_data);
        if (!isHouseAdItem)
        {
            // The record's Key string is parsed into the mode enum, and the object is renamed
            // after the record's display name.
            gameMode = DataConfigure.ParseEumn<GDEGameModeDataKeys>(_data.Key);
            name = "Mode " + data.showName;
        }
        else
        {
            gameMode = GDEGameModeDataKeys.None;
        }
    }

    public void ShowHighScore()
    {
        // Casual mode and None have no high-score screen.
        if (gameMode != GDEGameModeDataKeys.CasualMode && gameMode != GDEGameModeDataKeys.None)
            DataConfigure.Singleton().PushHighScoreWidget(data, data.inOneWayFlag, -1);
    }
}
