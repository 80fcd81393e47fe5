/*
 * Lets the player set traffic density with a slider and press-and-hold step buttons. Init hooks
 * the buttons' down and up events, loads the saved value and applies it. Holding a button repeats
 * its step every actionInterval seconds of unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficDensity : MonoBehaviour
{
	public DataConfigure dataConfigure;
	public NpcFactory npcFactory;
	public Slider slider;
	public Button increaseButton;
	public Button decreaseButton;
	public float stepOffset;

	public GameObject currentDownButton;
	public float actionInterval = 0.3f;
	public float actionTimeleft;

	//PRESENT
	public void Init(){
		if (increaseButton != null) {
			EventTriggerListener.Get(increaseButton.gameObject).onDown+=OnButtonDown;
			EventTriggerListener.Get(increaseButton.gameObject).onUp+=OnButtonRelease;
		}
		if (decreaseButton != null) {
			EventTriggerListener.Get(decreaseButton.gameObject).onDown+=OnButtonDown;
			EventTriggerListener.Get(decreaseButton.gameObject).onUp+=OnButtonRelease;
		}
		slider.value = dataConfigure.LoadDefaultTrafficDensity ();
		RefresTrafficDensity ();
	}

	void Update(){
		if (currentDownButton != null) {
			// Unscaled time keeps the repeat working while the game's time scale is changed or
			// zero.
			actionTimeleft-=Time.unscaledDeltaTime;
			if(actionTimeleft<0){
				// OnButtonDown resets actionTimeleft, so each repeat waits a full interval.
				OnButtonDown (currentDownButton);
			}
		}
	}

	public void RefresTrafficDensity(){
		if (npcFactory != null) {
			// The NPC cap is the limit scaled by the slider value and truncated; for example, a
			// limit of 20 at 0.5 gives 10.
			npcFactory.trafficNpcMaxCount = (int)(ConstDataConfigure.TrafficNpcMaxCountLimit * slider.value);
		}
		dataConfigure.SaveDefaultTrafficDensity (slider.value);
	}

	public void OnStep(int step){
		slider.value += stepOffset * step;
	}

	public void OnButtonDown(GameObject evt){
		if (increaseButton != null && evt == increaseButton.gameObject) {
			OnStep (1);
		} else if (decreaseButton != null && evt == decreaseButton.gameObject) {
			OnStep (-1);
		}
		// Any pressed object is recorded as held, even one that is neither button.
		currentDownButton = evt;
		actionTimeleft = actionInterval;
	}

	public void OnButtonRelease(GameObject evt){
		actionTimeleft = actionInterval;
		currentDownButton = null;
	}

}
