/*
 * Plays a timed engine-change panel. SetChange activates the panel, shows the current and target
 * engine icons, resets the timer, and plays one of two tween sets and events depending on whether
 * the target engine is unlocked. The component is enabled only for an unlocked target; then Update
 * fills the progress bar and deactivates the panel after showDuration. AddVehicleTweenConpoment
 * separately copies prefab tween settings onto a car's wheels and body.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using milaTor.Widget;
using UnityEngine.UI;
using milaTor.RaceGame;
using UnityEngine.Events;
using ExtensityMethodLibrary;

public class EngineChangeAnimation : MonoBehaviour
{
    public float nowTime;
    public List<Image> nowEngineImages = new List<Image>();
    public List<Image> targetEngineImages = new List<Image>();
    public float showDuration = 1f;
    public float processDelay = 0.1f;
    public ProcessBar changeProcess;
    public UnityEvent changeEngineAction = new UnityEvent();
    public List<UITween> uitweens = new List<UITween>();
    public UnityEvent changeLockEngineAction = new UnityEvent();
    public List<UITween> lockUiTweens = new List<UITween>();
    public List<UITween> vehiclePivotTweenPeefabs = new List<UITween>();
    public UITween wheelTweenPrefab;
    public void AddVehicleTweenConpoment(Racer car)
    {
        
        // The car must have a child named "Wheels".
        Transform wheels = car.transform.FindChild("Wheels");
        AddVehicleTweenConpoment(wheels.gameObject, wheelTweenPrefab);
        for (int i = 0; i < vehiclePivotTweenPeefabs.Count; i++)
        {
            AddVehicleTweenConpoment(car.body.gameObject, vehiclePivotTweenPeefabs[i]);
        }
    }

    public void AddVehicleTweenConpoment(GameObject target, UITween prefab)
    {

        var tween = target.AddComponent<UITween>();
        UITween.PaterConfigureFromPrefabTween(tween, prefab);
        // After the prefab settings are copied, the tween's show-start and hide values are
        // refreshed for its new target.
        tween.UpdateShowStartValue();
        tween.UpdateHideValue();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        nowTime += Time.deltaTime;
        // Example: with showDuration 1 and processDelay 0.1, the fill is (t − 0.1)/0.8, which
        // reaches 1 at 0.9 s and leaves a pause at each end.
        ProcessBar.Fill(changeProcess, (nowTime - processDelay) / (showDuration - processDelay * 2));
        if (nowTime >= showDuration)
        {
            gameObject.SetActive(false);
        }
    }


    public void SetChange(GDEItemData nowEngine, GDEItemData targetEngine)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // For a locked target Update does not run, so the timer never fills the bar or hides the
        // panel.
        this.enabled = targetEngine.isunlock;
        SetSprite(nowEngineImages, nowEngine);
        SetSprite(targetEngineImages, targetEngine);
        nowTime = 0;
        changeProcess.Fill(0);
        if (targetEngine.isunlock)
        {
            UITween.SetTweenShow(uitweens);
            UITween.ShowTween(uitweens, true);
            if (changeEngineAction != null)
            {
                changeEngineAction.Invoke();
            }
        }
        else
        {
            UITween.SetTweenShow(lockUiTweens);
            UITween.ShowTween(lockUiTweens, true);
            if (changeLockEngineAction != null)
            {
                changeLockEngineAction.Invoke();
            }
        }
    }
    public static void SetSprite(List<Image> list, GDEItemData data)
    {
        // An empty list skips loading the icon.
        if (list.Count > 0)
        {
            Sprite sprite = GetEngineAnimationIcon(data);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].sprite = sprite;
                list[i].SetNativeSize();
            }
        }
    }

    public static Sprite GetEngineAnimationIcon<T>(T item) where T : IGDEPropertyIcon, IGDEPropertyUnLockItem
    {
        // Uses the unlock item's firstPurchaseIcon when the item has no icon. Resources.Load
        // returns null when no sprite exists at the "_Animation" path.
        string path = item.icon;
        if (string.IsNullOrEmpty(item.icon))
        {
            path = item.unLockItem.firstPurchaseIcon;
        }
        return Resources.Load<Sprite>(path + "_Animation");
    }
}
