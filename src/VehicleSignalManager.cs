using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a vehicle's signal state (brake, turn and warning indicators, head beam 0 off / 1 low /
/// 2 high, wiper) and shows it on the lamps under it: VehicleSignalFlag lamps, the
/// VehicleSignalHeadBeamFlag beam groups and the VehicleSignalWiperFlag wipers. Additional
/// managers (the lamps of a dashboard UI) show the same state. While enabled, it follows the brake
/// of the Racer on its object and feeds the dashboards speed, rpm and gear.
/// </summary>
public class VehicleSignalManager : MonoBehaviour
{
	public List<VehicleSignalFlag> signalFlags = new List<VehicleSignalFlag> ();
	public List<VehicleSignalHeadBeamFlag> headBeamFlags = new List<VehicleSignalHeadBeamFlag> ();
	public List<VehicleSignalWiperFlag> wiperFlags = new List<VehicleSignalWiperFlag> ();
	public List<VehicleDashboardInfo> uIDashboards = new List<VehicleDashboardInfo> ();

	public bool inBraking;
	public int headBeamState;
	public bool wiperOn;
	/// <summary>TurnLeftIndicator, TurnRightIndicator or WarningIndicator while indicatorOn.</summary>
	public VehicleSignalFlag.SignalType indicatorType = VehicleSignalFlag.SignalType.WarningIndicator;
	public bool indicatorOn;

	private bool isInited = false;
	private Racer racer;
	private List<VehicleSignalManager> additionManagers = new List<VehicleSignalManager> ();

	/// <summary>
	/// Runs once. Empty lists are filled from the children; beam lamps that belong to a head beam
	/// group are left to that group.
	/// </summary>
	public void Init ()
	{
		if (isInited) {
			return;
		}
		isInited = true;
		racer = GetComponent<Racer> ();
		if (signalFlags.Count == 0) {
			signalFlags.AddRange (GetComponentsInChildren<VehicleSignalFlag> (true));
		}
		if (headBeamFlags.Count == 0) {
			headBeamFlags.AddRange (GetComponentsInChildren<VehicleSignalHeadBeamFlag> (true));
		}
		if (wiperFlags.Count == 0) {
			wiperFlags.AddRange (GetComponentsInChildren<VehicleSignalWiperFlag> (true));
		}
		for (int i = 0; i < headBeamFlags.Count; i++) {
			VehicleSignalHeadBeamFlag.RemoveRanger (ref signalFlags, headBeamFlags [i].headBeamStates);
		}
		for (int i = 0; i < signalFlags.Count; i++) {
			signalFlags [i].Init ();
		}
		for (int i = 0; i < wiperFlags.Count; i++) {
			wiperFlags [i].Init ();
		}
		SetHeadBeamState (headBeamState);
	}

	public void AddAdditionSignalManager (VehicleSignalManager manager)
	{
		if (manager == null || manager == this || additionManagers.Contains (manager)) {
			return;
		}
		manager.Init ();
		additionManagers.Add (manager);
		FreshVehilceSignalState ();
	}

	/// <summary>
	/// Next head beam state in the cycle off, low, high, off.
	/// </summary>
	public static int GetNextHeadBeamState (int state)
	{
		return (state + 1) % 3;
	}

	public void SetHeadBeamState (int state)
	{
		Init ();
		headBeamState = state;
		for (int i = 0; i < headBeamFlags.Count; i++) {
			headBeamFlags [i].SetHeadBeamState (state);
		}
		FreshVehilceSignalState ();
	}

	public void ToggleWiper ()
	{
		Init ();
		wiperOn = !wiperOn;
		FreshVehilceSignalState ();
	}

	/// <summary>
	/// Asking for the indicator already on turns it off; another one replaces it.
	/// </summary>
	public void ToggleTurnAndWarningIndicator (VehicleSignalFlag.SignalType indicator)
	{
		Init ();
		if (indicatorOn && indicatorType == indicator) {
			indicatorOn = false;
		} else {
			indicatorOn = true;
			indicatorType = indicator;
		}
		FreshVehilceSignalState ();
	}

	/// <summary>
	/// Shows the current state on every lamp and wiper, and on the additional managers.
	/// </summary>
	public void FreshVehilceSignalState ()
	{
		Init ();
		for (int i = 0; i < signalFlags.Count; i++) {
			signalFlags [i].ToggleSignal (CheckSignal (signalFlags [i].signalType));
		}
		for (int i = 0; i < wiperFlags.Count; i++) {
			wiperFlags [i].ToggleWiper (wiperOn);
		}
		for (int i = 0; i < additionManagers.Count; i++) {
			VehicleSignalManager manager = additionManagers [i];
			if (manager == null) {
				continue;
			}
			manager.inBraking = inBraking;
			manager.wiperOn = wiperOn;
			manager.indicatorOn = indicatorOn;
			manager.indicatorType = indicatorType;
			manager.SetHeadBeamState (headBeamState);
		}
	}

	public bool CheckSignal (VehicleSignalFlag.SignalType type)
	{
		bool left = indicatorOn && indicatorType == VehicleSignalFlag.SignalType.TurnLeftIndicator;
		bool right = indicatorOn && indicatorType == VehicleSignalFlag.SignalType.TurnRightIndicator;
		bool warning = indicatorOn && indicatorType == VehicleSignalFlag.SignalType.WarningIndicator;
		switch (type) {
		case VehicleSignalFlag.SignalType.BrakeLight:
			return inBraking;
		case VehicleSignalFlag.SignalType.WarningIndicator:
			return warning;
		case VehicleSignalFlag.SignalType.TurnLeftIndicator:
			return left;
		case VehicleSignalFlag.SignalType.TurnRightIndicator:
			return right;
		case VehicleSignalFlag.SignalType.TurnLeftAndWarningIndicator:
			return left || warning;
		case VehicleSignalFlag.SignalType.TurnRightAndWarningIndicator:
			return right || warning;
		case VehicleSignalFlag.SignalType.HeadLight:
			return headBeamState != 0;
		case VehicleSignalFlag.SignalType.HeadLightOff:
			return headBeamState == 0;
		case VehicleSignalFlag.SignalType.HeadLightLowBeam:
			return headBeamState == 1;
		case VehicleSignalFlag.SignalType.HeadLightHighBeam:
			return headBeamState == 2;
		case VehicleSignalFlag.SignalType.Wiper:
			return wiperOn;
		}
		// ReverseLight: the cars never reverse.
		return false;
	}

	void Update ()
	{
		Init ();
		if (racer == null) {
			return;
		}
		if (racer.brakeLightFlag != inBraking) {
			inBraking = racer.brakeLightFlag;
			FreshVehilceSignalState ();
		}
		if (uIDashboards.Count > 0) {
			VehicleDashboardInfo.FreshSpeed (uIDashboards, racer.currentHourSpeed);
			VehicleDashboardInfo.FreshRpm (uIDashboards, racer.rpm);
			VehicleDashboardInfo.FreshGear (uIDashboards, racer.nowGearIndex);
		}
	}
}
