/*
 * Shows one headlight mode among several VehicleSignalFlag components. Each flag whose signalType
 * matches the requested state id has its flagItems shown and its hideItems hidden, and every other
 * flag gets the reverse. Items are first collected into two reused lists, then switched in one
 * pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehicleSignalHeadBeamFlag : MonoBehaviour
{
    public List<VehicleSignalFlag> headBeamStates = new List<VehicleSignalFlag>();
    private List<GameObject> showItems = new List<GameObject>();
    private List<GameObject> hideItems = new List<GameObject>();

    public void SetHeadBeamState(int stateId)
    {
        showItems.Clear();
        hideItems.Clear();
        for (int i = 0; i < headBeamStates.Count; i++)
        {
            bool matches = CheckHeadBeamState(stateId, headBeamStates[i].signalType);
            AddList(ref showItems, ref hideItems, headBeamStates[i].flagItems, matches);
            AddList(ref showItems, ref hideItems, headBeamStates[i].hideItems, !matches);
        }
        // Hiding runs before showing, so an object listed under both a matching and a non-matching
        // flag ends up active.
        VehicleSignalFlag.ToggleObject(hideItems, false);
        VehicleSignalFlag.ToggleObject(showItems, true);
    }
    public bool CheckHeadBeamState(int id, VehicleSignalFlag.SignalType beamType)
    {
        // Id 0 matches HeadLightOff, 1 matches HeadLightLowBeam and 2 matches HeadLightHighBeam;
        // any other id matches no flag, so every flag's hideItems are shown.
        if ((id == 0 && beamType == VehicleSignalFlag.SignalType.HeadLightOff)
            || (id == 1 && beamType == VehicleSignalFlag.SignalType.HeadLightLowBeam)
            || (id == 2 && beamType == VehicleSignalFlag.SignalType.HeadLightHighBeam))
        {
            return true;
        }
        return false;
    }
    public void ToggleHeadBeamState(BeamState state)
    {
        SetHeadBeamState((int)state);
    }
    static public void AddList<T>(ref List<T> showList, ref List<T> hideList, List<T> items, bool flag)
    {
        if (flag)
        {
            showList.AddRange(items);
        }
        else
        {
            hideList.AddRange(items);
        }
    }
    static public void RemoveRanger(ref List<VehicleSignalFlag> list, List<VehicleSignalFlag> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (list.Contains(items[i]))
            {
                // Only the first occurrence of each item is removed; any duplicates already in the
                // list stay.
                list.Remove(items[i]);
            }
        }
    }
}
