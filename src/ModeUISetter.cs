/*
 * Each frame, this reads the current game mode and shows only the objects listed for that mode,
 * hiding the objects listed for every other mode.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDataEditor;

public class ModeUISetter : MonoBehaviour
{
    public GDEGameModeDataKeys gameMode = GDEGameModeDataKeys.NormalMode;
    public List<ModeUI> modeUIs = new List<ModeUI>();
    [Serializable]
    public class ModeUI
    {
        public GDEGameModeDataKeys gameMode;
        public List<GameObject> items = new List<GameObject>();
    }

    void Start()
    {

    }

    void Update()
    {
        FreshGameMode();
    }

    public void FreshGameMode()
    {
        gameMode = DataConfigure.Singleton().currentGameMode;
        SetUI();
    }

    public void SetUI()
    {
        // Each entry's objects go to the active list if its mode matches the current one, and to
        // the inactive list otherwise.
        List<GameObject> activiveList = new List<GameObject>();
        List<GameObject> disactiveList = new List<GameObject>();
        for (int i = 0; i < modeUIs.Count; ++i)
            UnlockTypePanel.AddList(ref activiveList, ref disactiveList, modeUIs[i].items, modeUIs[i].gameMode == gameMode);
        // Turning off before turning on means an object listed for two modes ends up active.
        UnlockTypePanel.ToggleOjectActive(disactiveList, false);
        UnlockTypePanel.ToggleOjectActive(activiveList, true);
    }
}
