/*
 * Shows a notification dot while the mission system reports at least one claimable achievement.
 * The dot is refreshed at Start, on the "FreshAchievementButton" notification and, when autoFresh
 * is set, every autoFreshInterval seconds of unscaled time.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using milaTor.Widget;

public class AchievementButton : MonoBehaviour
{
    public DataConfigure dataConfigure;
    public GameObject dot;
    public bool autoFresh;
    public float autoFreshInterval;
    public float autoFreshLeft;
    bool newAchievementFlag;
    // Use this for initialization
    public void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshAchievementButton");
        FreshAchievementButton();
    }

    public void Update()
    {
        // A negative autoFreshLeft stops the countdown. Each time the countdown reaches zero it
        // restarts from autoFreshInterval, so a negative interval stops polling after one more
        // refresh, and an interval of 0 refreshes every frame.
        if (autoFresh && autoFreshLeft >= 0)
        {
            autoFreshLeft -= Time.unscaledDeltaTime;
            if (autoFreshLeft <= 0)
            {
                autoFreshLeft = autoFreshInterval;
                FreshAchievementButton();
            }
        }

    }

    public void FreshAchievementButton()
    {
        if (dataConfigure == null)
        {
            dataConfigure = DataConfigure.Singleton();
        }
        newAchievementFlag = MissionSystem.GetNewRecordCount() > 0;

        UnlockTypePanel.ToggleOjectActive(dot, newAchievementFlag);
    }
}
