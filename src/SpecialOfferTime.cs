/*
 * Runs a repeating special-offer timer whose deadlines are kept in PlayerPrefs as seconds since
 * DateTime.MinValue, so the cycle carries on across restarts. A stored flag picks the phase. At 0
 * the offer is hidden at scale zero while counting down to the wait deadline; at 1 it is shown at
 * scale one while counting down to the show deadline. Update switches phase when a countdown
 * reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpecialOfferTime : MonoBehaviour
{
    private double _lastRemainTime;
    /// <summary>
    /// waitTime is the hidden gap between showings and showTime the visible span, both in seconds.
    /// </summary>
    public float waitTime = 3600;
    public float showTime = 1800;
    public Text remainTime;
    public Text remainTime2;
    public Text remainShowTime;

    private string lastRemainTime = "lastRemainTime";
    private string futureTime_30min = "futureTime_30min";
    double futureTime_24Hour;

    private string SpecialOfferShowFlag = "SpecialOfferShowFlag";

    void Start()
    {
        hideSpecialOffer();
        // On first launch only, start in the hidden phase with the wait deadline waitTime seconds
        // away.
        if (PlayerPrefs.GetInt("fristStart_SpecialOffer", 0) == 0)
        {
            PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
            PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
            // Times are seconds since the start of the calendar, so a deadline keeps its place
            // across the new year.
            PlayerPrefs.SetString(lastRemainTime, ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds + waitTime).ToString());
            PlayerPrefs.SetString(futureTime_30min, ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds + showTime).ToString());
        }

        // Later launches resume from the stored deadline, so time spent away counts toward the
        // wait.
        _lastRemainTime = double.Parse(PlayerPrefs.GetString(lastRemainTime));
    }

    void Update()
    {
        if (CanUpdateTime())
        {
        	hideSpecialOffer();
            float tempF = (float)(_lastRemainTime - ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds));
            if (remainShowTime != null)
            {            
                SetTime(remainShowTime,tempF);            
            }

            if (tempF <= 0)
            {
                PlayerPrefs.SetInt(SpecialOfferShowFlag, 1);
                // The next wait deadline spans this showing plus the following wait. With the
                // defaults, reached at t = 3600, it moves to 3600 + 1800 + 3600 = 9000, while the
                // showing ends at 5400.
                PlayerPrefs.SetString(lastRemainTime, ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds + showTime + waitTime).ToString());
                _lastRemainTime = double.Parse(PlayerPrefs.GetString(lastRemainTime));
                PlayerPrefs.SetString(futureTime_30min, ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds + showTime).ToString());
            }
        }
        else
        {
            // In the show phase, count down to the show deadline on both labels.
            showSpecialOffer();

            float tempF30min = (float)(double.Parse(PlayerPrefs.GetString(futureTime_30min)) - ((System.DateTime.Now - System.DateTime.MinValue).TotalSeconds));
            SetTime(remainTime,tempF30min);
            SetTime(remainTime2,tempF30min);
            

            // When showing ends, return to the hidden phase; the wait deadline was already set
            // when the showing began.
            if (tempF30min <= 0)
            {
                PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
                hideSpecialOffer();
            }
        }
    }

    public void OnShow()
	{
        AnalyticsEvent.LogItemShowMenuEvent("Special Offer");
		milaTor.Widget.UITween.ShowTween("SpecialPanel",true);
	}

	public void OnClose()
	{
		milaTor.Widget.UITween.HideTween("SpecialPanel", true);
	}

    public bool CanUpdateTime()
    {
        if (PlayerPrefs.GetInt(SpecialOfferShowFlag) == 1)
            return false;
        else
            return true;
    }

    public void showSpecialOffer()
    {
        if(this.transform.localScale != Vector3.one)
            this.transform.localScale = Vector3.one;
    }

    public void hideSpecialOffer()
    {
        // This acts only on a change, so calling it every frame while hidden resets the panel
        // tween once.
        if (this.transform.localScale != Vector3.zero)
        {
            this.transform.localScale = Vector3.zero;
            milaTor.Widget.UITween.SetTweenHide("SpecialPanel");
        }
    }

    public void SetTime(Text text, float time)
    {
        // Under an hour the text is mm:ss, so 125.7 gives minute 2 and second 5, shown as 02:05;
        // an hour or more uses hh:mm:ss from TimeSpan.
        if (time < 3600)
        {
            int minute = (int)(time / 60);
            int second = (int)(time - minute * 60);
            text.text = minute.ToString("00") + ":" + second.ToString("00");
        }
        else
        {
            TimeSpan t = TimeSpan.FromSeconds(time);
            text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        }
    }
}
