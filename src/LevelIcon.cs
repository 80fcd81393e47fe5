/*
 * One node on the level map. InitData takes level data and shows either the locked look, with the
 * stars hidden, or the unlocked look with lit and dark stars. OnClick stores the level as Main's
 * current level for the active mode and loads the racing scene, but only while unlocked.
 * ToggleSelect shows or hides the selection flags and their tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using milaTor.Widget;

public class LevelIcon : MonoBehaviour {
	public GameDataEditor.GDELevelData data;
	public Text levelText;
	public Image lockimage;
	public Image[] stars;
	public Image star;
	public Sprite lightStar;
	public Sprite darkStar;
	public int level;
	public int starCount;

	public bool islock;

	public bool hideLevelTextInlock = true;

	public List<GameObject> selectedFlags = new List<GameObject>();
	public List<UITween> selectUITween = new List<UITween>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitData(GameDataEditor.GDELevelData _data) {
		data = _data;
		// starCount is reset here, so SetUnLock, called next, gives every star the dark state.
		// With starCount 2, stars 0 and 1 would take lightStar.
		starCount = 0;
		
		if(data.isunlock){
			SetUnLock();
		}else{
			SetLock();
		}
	}

	public void SetLock(){
		islock = true;

		lockimage.enabled = true;
		lockimage.gameObject.SetActive(true);
		// Scaling the star group to zero hides it without deactivating it, and SetUnLock restores
		// scale one.
		star.transform.localScale = Vector3.zero;
		levelText.enabled = !hideLevelTextInlock;
		levelText.text = string.Empty+level;
	}

	public void SetUnLock(){
		islock = false;
		
		lockimage.enabled = false;
		lockimage.gameObject.SetActive(false);
		star.transform.localScale = Vector3.one;
		levelText.enabled = true;
		levelText.text = string.Empty+level;

		// Each star either swaps sprites, when lightStar or darkStar is assigned, or falls back to
		// being shown or hidden.
		for(int i = 0 ; i < stars.Length ; i++){
			if(i < starCount){
				if(lightStar != null){
					stars[i].sprite = lightStar;
				}else{	
					stars[i].gameObject.SetActive(true);
				}
			}else{
				if(darkStar != null){
					stars[i].sprite = darkStar;
				}else{
					stars[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void OnClick(){
		if(!islock){
			// nowModeLevel writes into the normal-mode or track-mode level field of the user data,
			// depending on the current game mode.
			Main.Sington().nowModeLevel = level;
			DataConfigure.Singleton().LoadRacingScene();
		}
	}

	public void onNext(){
		
	}

	public void ToggleSelect(bool flag, bool withoutTween = false){
		UnlockTypePanel.ToggleOjectActive(selectedFlags,flag);
		if(flag){
			UITween.ShowTween(selectUITween, withoutTween);
		}else{
			UITween.HideTween(selectUITween,withoutTween);
		}
	}
	
}
