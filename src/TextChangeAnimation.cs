/*
 * Animates a UI Text from the number it shows to a new one, with optional text before and after
 * the formatted value. ChangeNum sets start, target and direction and starts a run; each Update
 * then moves tempCurrentValue either by interpolation over changeTime or at a fixed speed, and
 * FreshValue writes it to the text and ends the run once the target is reached or passed. Ending
 * snaps to the exact target, stops the sound and fires EndEvent. With ignoreTimeScale set the
 * clocks are unscaled, so the animation still runs while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[RequireComponent(typeof(Text))]
public class TextChangeAnimation : MonoBehaviour {
	private Text _text;

    public string headStr = string.Empty;
    public string trailStr = string.Empty;
	public string valueStringFormat = "D1";
	/// <summary>
	/// Recomputed from valueStringFormat on each ChangeNum, so a format change has no effect on
	/// this until the next call.
	/// </summary>
	private bool isInteger = true;

    public bool isSpeedIncrease = false;
	
	private AudioSource soundEffect;

	public System.Action EndEvent;
    public bool isStartChange = false;
    public float targetNum;
    public float currentNum;

	/// <summary>
	/// Unrounded running value; currentNum holds the possibly truncated value that is shown.
	/// </summary>
	public float tempCurrentValue;
	public float changeTime = 1;
	private float startTime;
	private float startNum;
	
	public float speed = 1;

    public string soundName = string.Empty;

	private bool upChange = false;
	private bool downChange = false;

	private bool isEnd = false;
	public bool ignoreTimeScale = true;

	public Text text {
		get {
			if(_text == null) {
				_text = gameObject.GetComponent<Text >() ;
			}	
			return _text ; 
		}
	}

	private float GetTargetNum(){
		return targetNum - currentNum;
	}


	public void ChangeNum(float num,System.Action eve = null,bool isspeed = false,float time = -1) {
		isInteger = RequireIntFormat (valueStringFormat);
		// A currentNum of 0 is treated as unknown and read back from the displayed text, so a real
		// value of 0 is also re-read.
		if(currentNum == 0){
			currentNum = GetNume();
		}
		// Asking for the value already held does nothing: no listener is added and no run starts.
		if(currentNum == num){
			return;
		}
        // The listener is added only if it differs from the whole current EndEvent, and it stays
        // until the run ends.
        if(eve != null && EndEvent != eve) {
		    EndEvent += eve ;
        }
		if(currentNum < num) {
			upChange = true ;
			downChange = false;
		} else {
			upChange = false;
			downChange = true;
		}

		startTime = GetTime();
        
        // While a change is running, only the target and direction change, and it goes on from the
        // value shown. changeTime and speed keep their values.
        if (isStartChange) {
			startNum = tempCurrentValue;
			targetNum = num;
			return ;
		}
		// A time of zero or less keeps the previous changeTime, 1 second by default.
		if(time > 0){
			changeTime = time;
		}
		// Made positive because MoveTowards with a negative step moves away from the target.
		speed = Mathf.Abs(speed);
		startNum = currentNum;
		tempCurrentValue = startNum;
		targetNum = num;
		isStartChange = true;
		PlaySoundEffect();
	}

	private void ResetData() {
		isEnd = false;
        upChange = false;
        downChange = false;
        isStartChange = false;
		StopSoundEffect ();
        // EndEvent is cleared before firing, so each listener is called once per change and a
        // listener that starts another change keeps the listener it adds.
        System.Action endEvent = EndEvent;
        EndEvent = null;
        if(endEvent != null) {
            endEvent();
        }
    }

    /// <summary>
    /// Strips headStr and trailStr only when the text really starts or ends with them, then parses
    /// the rest: with headStr "$" and text "$120" the result is 120. If parsing fails it logs an
    /// error and returns 0.
    /// </summary>
    public float GetNume()
    {
        string numberText=text.text;
        if(!string.IsNullOrEmpty(headStr)&&numberText.StartsWith(headStr)){
            numberText = numberText.Substring(headStr.Length);
        }
        if(!string.IsNullOrEmpty(trailStr)&&numberText.EndsWith(trailStr)){
            numberText=numberText.Substring(0, numberText.Length - trailStr.Length);
        }
        float number=0;
        if(float.TryParse(numberText,out number)){
            return number;
        }else{
            Debug.LogError ("float trypase Error :" + numberText+" -> format :"+valueStringFormat,gameObject);
            return 0;
        }
    }

	void Start(){
	}

	[ContextMenu("测试转换")]
	public void TestChange() {
		currentNum = 1;
		FreshText (currentNum);
		ChangeNum(targetNum);
	}

	void Update() {
	    // When idle, a sound still playing is stopped; while running, a stopped sound is
	    // restarted, so the sound repeats for the whole run.
	    if(!isStartChange) {
			if(soundEffect != null && soundEffect.isPlaying) {
				soundEffect.Stop();
			}
	        return; 
	    }
		if(soundEffect != null && !soundEffect.isPlaying) {
			soundEffect.Play();
		}

		if(!isSpeedIncrease){
			TimerChange();
		}else{
			SpeedDelta();
		}
	}

	private void SpeedDelta() {
		float delta = GetDeltaTime();
		// Moves at most speed * delta per frame and never past the target: speed 100 with a 0.02 s
		// frame steps by 2.
		tempCurrentValue = Mathf.MoveTowards(tempCurrentValue,targetNum,speed * delta);
		FreshValue();
	}

	private void TimerChange() {
		float currentTime = GetTime();
		// Mathf.Lerp clamps progress to 0..1, so late frames hold the target: start 0, target 200,
		// changeTime 1, after 0.25 s gives 50.
		float progress = (currentTime - startTime) / changeTime;
		
		tempCurrentValue = Mathf.Lerp(startNum,targetNum,progress);
		FreshValue();
	}
	
	[ContextMenu("FreshValue")]
	private void FreshValue() {
		if(isInteger) {
			// Integer formats truncate toward zero, so 49.9 shows as 49.
			currentNum = (int)tempCurrentValue;
		} else {
			currentNum = tempCurrentValue;
		}
		FreshText(currentNum);
		if(upChange) {
			// The end test uses the unrounded value, so truncation does not hold back the end.
			if(tempCurrentValue >= targetNum) {
				isEnd = true;
			}
		} else if(downChange) {
			if(tempCurrentValue <= targetNum) {
				isEnd = true;
			}
		}
			
		if(isEnd) {
			// Setting the exact target means the next ChangeNum starts from it, not from a
			// truncated value.
			currentNum = targetNum;
			FreshText(currentNum);
			ResetData();
		}
	}

	private void FreshText(float value) {
		text.text = headStr + ValueToStringWithFormatCheck(value, valueStringFormat) + trailStr;
	}

    public static string ValueToStringWithFormatCheck(float value, string valueFormat)
    {
		string result = string.Empty;
		if (!string.IsNullOrEmpty (valueFormat)) {
			if(RequireIntFormat(valueFormat)){
				// Integer formats such as D1 are applied to an int because float does not accept
				// the D format.
				result=((int)value).ToString(valueFormat);
			}else{
				result=value.ToString(valueFormat);
			}
		} else {
			result=value.ToString();
		}
		return result;
    }

	public static bool RequireIntFormat(string valueFormat){
		// A D or d anywhere in the format counts, so any custom format holding one of these
		// letters also takes the integer path.
		return (valueFormat.Contains("D") || valueFormat.Contains("d"));
	}

	private float GetDeltaTime() {
		return ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
	}

	private float GetTime() {
		return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
	}

	private void StopSoundEffect() {
		// Stops the named MasterAudio sound as well as the kept AudioSource, and drops the
		// reference so Update cannot restart it.
		if(soundName != string.Empty) {
			MasterAudio.StopAllOfSound(soundName);
		}
		if(soundEffect != null) {
			soundEffect.Stop();
		}
		soundEffect = null;
	}
	
	private void PlaySoundEffect() {
		soundEffect = Main.PlaySoundWithReturn(soundName, 1f);	
	}
}
