/*
 * Links the UI's signal controls to the player's vehicle. Init must run first: it stores the car's
 * VehicleSignalManager, initializes it, and attaches the UI's own signal manager and dashboards to
 * it. Every other method forwards to that stored manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckUi : MonoBehaviour {

    Racer userCar;
    VehicleSignalManager userCarSignalManager;

    public VehicleSignalManager uiSignalManager;
    public TwoStateButton audioButton;
    public UnityEngine.UI.Text audioMusicText;
    public UnityEngine.UI.Button trumpetButton;
    public TwoStateButton engineButton;
    public CnControls.DpadAxis carRunDir;

    public List<VehicleDashboardInfo> uIDashboards = new List<VehicleDashboardInfo>();

    public void Init(Racer targetCar)
    {
        userCar = targetCar;

        userCarSignalManager = userCar.GetComponent<VehicleSignalManager>();
        userCarSignalManager.Init();

        userCarSignalManager.AddAdditionSignalManager(uiSignalManager);

        // Each call to Init appends these dashboards again.
        userCarSignalManager.uIDashboards.AddRange(uIDashboards);
    }

    public void SetHeadBeamState(int stateId)
    {
        userCarSignalManager.SetHeadBeamState(stateId);
    }

    public void ToggleWiper()
    {
        userCarSignalManager.ToggleWiper();
    }

    public void ToggleTurnLeftIndicator()
    {
        ToggleTurnAndWarningIndicator(VehicleSignalFlag.SignalType.TurnLeftIndicator);
    }

    public void ToggleTurnRightIndicator()
    {
        ToggleTurnAndWarningIndicator(VehicleSignalFlag.SignalType.TurnRightIndicator);
    }

    public void ToggleWarningIndicator()
    {
        ToggleTurnAndWarningIndicator(VehicleSignalFlag.SignalType.WarningIndicator);
    }

    /// <summary>
    /// The three indicator buttons share this path and differ only by signal type.
    /// </summary>
    public void ToggleTurnAndWarningIndicator(VehicleSignalFlag.SignalType indicator)
    {
        userCarSignalManager.ToggleTurnAndWarningIndicator(indicator);
    }
}
