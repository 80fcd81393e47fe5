/*
 * Runs a count-up or countdown that shows whole seconds in text fields, fills progress bars with
 * the fraction of the current second, and plays a tick sound while running. StartClocks sets the
 * start and target times and activates the GameObject. Update then moves nowTime toward the target
 * each frame and redraws through FreshClock, calling StopClocks on arrival. Because inCounting
 * mirrors activeSelf, Update only runs between those calls.
 */
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

public class SecondClock : MonoBehaviour
{
    private bool init;
    public int preSecond;

    public bool forwardCounter;
    public float targetTime;
    public float nowTime;

    public float secondCirlceProcess;

    public int speedScale = 1;

    public bool ignoreTimeScale;

    public List<ProcessBar> secondClickProcessList = new List<ProcessBar>();
    public List<Text> secondTextList = new List<Text>();

    public AudioSource timeClickSound;

    public List<UITween> timeSceondShowTween = new List<UITween>();
    public List<UITween> timeSceondHideTween = new List<UITween>();

    private void Start()
    {
        SoundSetting.AdditionSoundAudio(timeClickSound, !ignoreTimeScale);
    }

    public bool inCounting
    {
        get { return gameObject.activeSelf; }
        private set
        {
            if (gameObject.activeSelf != value)
            {
                gameObject.SetActive(value);
            }
        }
    }

    public float targetDeltaTime
    {
        get { return ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime; }
    }

    private void Update()
    {
        // MoveTowards never overshoots, so nowTime lands exactly on targetTime and the equality
        // check below can stop the clock.
        nowTime = Mathf.MoveTowards(nowTime, targetTime, targetDeltaTime * speedScale);
        FreshClock(nowTime);
        if (nowTime == targetTime)
        {
            StopClocks();
        }
    }

    private void FreshClock(float time)
    {
        // Text and tweens refresh only when the shown second changes, or on the first refresh
        // after StopClocks clears init.
        if (!init || preSecond != RoundToInt(time))
        {
            preSecond = RoundToInt(time);
            var preSecondStr = preSecond.ToString();
            for (var i = 0; i < secondTextList.Count; i++)
            {
                secondTextList[i].text = preSecondStr;
            }
            init = true;

            UITween.ShowTween(timeSceondShowTween, true);
            UITween.HideTween(timeSceondHideTween, true);
        }
        // For example, 3.4 gives 0.4 for the bars.
        secondCirlceProcess = time - (int)time;
        ProcessBar.Fill(secondClickProcessList, secondCirlceProcess);
    }

    public int RoundToInt(float value)
    {
        // Counting up truncates and counting down rounds up, so a countdown shows 3 at 2.4 and 1
        // at 0.2.
        return forwardCounter
            ? (int) value
            : Mathf.CeilToInt(value);
    }

    public void StartClocks(float time, bool forwardCounterFlag)
    {
        forwardCounter = forwardCounterFlag;
        targetTime = forwardCounter ? time : 0;
        nowTime = forwardCounter ? 0 : time;
        FreshClock(nowTime);
        inCounting = true;
        timeClickSound.Play();
    }

    public void StopClocks()
    {
        init = false;
        timeClickSound.Stop();
        inCounting = false;
    }
}
