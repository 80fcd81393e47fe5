/*
 * Plays the challenge-win notification. It hides the notification and title, shows the
 * notification, and hides it again after notificationTweenTime + notificationDurationTime. The
 * title is shown after one more notificationTweenTime. GetTotalTweenTime reports the whole span,
 * including the title tween.
 */
using UnityEngine;
using DG.Tweening;

public class ChallengeGameWin : MonoBehaviour
{
    public float notificationTweenTime = 0.5f;
    public float notificationDurationTime = 2;
    public float twwenTitleTime = 0.3f;
    public AchievementButton achievementButton;
    public void Hide()
    {
        milaTor.Widget.UITween.SetTweenHide("ChanllengeWin");
    }

    public void ShowTween()
    {
        Hide();
        milaTor.Widget.UITween.SetTweenHide("ChanllengeWinTitle");
        milaTor.Widget.UITween.ShowTween("ChanllengeWin", true);
        DOVirtual.DelayedCall(notificationTweenTime + notificationDurationTime, () =>
        {
            milaTor.Widget.UITween.HideTween("ChanllengeWin", true);
        });
        // Example: with tween 0.5 and duration 2, the hide starts at 2.5 s and the title at 3.0 s;
        // with a 0.3 title tween the total is 3.3 s.
        DOVirtual.DelayedCall(2 * notificationTweenTime + notificationDurationTime, ShowTitile);
    }

    void ShowTitile()
    {
        milaTor.Widget.UITween.ShowTween("ChanllengeWinTitle", true);
    }

    public float GetTotalTweenTime()
    {
        return 2 * notificationTweenTime + notificationDurationTime + twwenTitleTime;
    }
}
