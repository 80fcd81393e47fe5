/*
 * Applies a car's current paint and wheel choice to shared materials and wheel changers. The
 * carData property finds the car record by CarName, either from the assigned garage's cars or
 * directly from the name, and caches it in _cardata. Awake applies the surface once and then
 * registers for the "FreashPartyBusSurface" notification, so later changes reapply it.
 * FreashPartyBusSurface passes nowpaint to FreshPaint and nowwheel to FreshWheel. Two context-menu
 * commands set up the wheel hierarchy in the editor.
 */
using UnityEngine;

public class PartyBus : MonoBehaviour {

    public Material body;
    public Texture bodyTexture;
    public Material wheel;
    public Texture wheelTexture;
    public Transform frontWheel;
    public Transform backWheel;

    public PartyBusWheelChanger[] wheelChangers;

    public GameObject driver;

    public bool useBodyTex = true;

    public string CarName = "car1";

    public Garage garage;

    /// <summary>
    /// Format for Resources paths: a resouce value of "01" loads "CarTex/01".
    /// </summary>
    static string texResourcePath = "CarTex/{0}";
    static string texPropertyName = "_MainTex";
    static string colorPropertyName = "_Color";

    public GameDataEditor.GDECarData _cardata;
    public GameDataEditor.GDECarData carData
    {
        get
        {

            // The lookup runs only while the cached record is empty, so a found record is reused
            // on later reads. Without a garage, a direct lookup is tried only when there is
            // something to paint.
            if (_cardata.IsNullOrEmpty() && !string.IsNullOrEmpty(CarName))
            {
                if (garage != null)
                {
                    _cardata = garage.cars.TryGetCustom<GameDataEditor.GDECarData>(CarName);
                }
                else if (body != null || wheel != null || wheelChangers.Length>0)
                {
                    CarName.TryGetCustom<GameDataEditor.GDECarData>(out _cardata);
                }
            }

            return _cardata;
        }
    }

    [ContextMenu("GetWheelChange")]
    public void GetWheelChange()
    {
        wheelChangers = gameObject.GetComponentsInChildren<PartyBusWheelChanger>();
    }

    [ContextMenu("ChangeToWheelChange")]
    public void ChangeToWheelChange()
    {
        ChangeToNewType(frontWheel);
        ChangeToNewType(backWheel);
        // The array is refreshed last so it includes any changers the two calls just added.
        GetWheelChange();
    }

    static void ChangeToNewType(Transform wheel)
    {
        var changer = wheel.GetComponent<PartyBusWheelChanger>();
        if (changer == null)
        {
            changer = wheel.gameObject.AddComponent<PartyBusWheelChanger>();
        }
        // Every call resets the wheel to resouce "01" and drops any earlier choice.
        changer.wheelData = new GameDataEditor.GDEItemData();
        changer.wheelData.resouce = "01";
        // This is a case-sensitive match on the transform name, so any name without "front" counts
        // as a back wheel.
        if (wheel.name.Contains("front"))
            changer.wheelHeadName = "wheel_front_";
        else
            changer.wheelHeadName = "wheel_back_";
        changer.name = changer.wheelHeadName + "Root";
        changer.UpdateWheelItem();
    }

    void Awake () {
        FreashPartyBusSurface();

        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
	}

    public void FreashPartyBusSurface()
    {
        FreshPaint(carData.nowpaint);
        FreshWheel(carData.nowwheel);
    }

    void FreshWheel(GameDataEditor.GDEItemData wheelData)
    {
        if (wheel != null)
        {

            // The texture is reloaded only when none is cached or its asset name differs from the
            // wanted resouce, which avoids repeated loads of the same wheel.
            if (wheelTexture == null || wheelTexture.name != wheelData.resouce)
            {
                wheelTexture = (Texture)Resources.Load(string.Format(texResourcePath,wheelData.resouce));
                wheel.SetTexture(texPropertyName, wheelTexture);
            }
        }

        // Changers are updated even when no wheel material is assigned.
        for (int i = 0; i < wheelChangers.Length; i++)
        {
            wheelChangers[i].UpdateWheel(wheelData);
        }
    }

    void FreshPaint(GameDataEditor.GDEItemData paintData)
    {
        if (body != null)
        {
            // With useBodyTex off, the color is applied on every call; with it on, the texture is
            // reloaded only when it changes.
            if (useBodyTex == false || bodyTexture == null || bodyTexture.name != paintData.resouce)
            {
                if (useBodyTex)
                {
                    bodyTexture = (Texture)Resources.Load(string.Format(texResourcePath, paintData.resouce));
                    body.SetTexture(texPropertyName, bodyTexture);
                }
                else
                {
                    body.SetColor(colorPropertyName, paintData.paintcolor);
                }
            }
        }
    } 

}
