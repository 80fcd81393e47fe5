/*
 * Draws one page-indicator dot per page of selector and marks the current page. Creat rebuilds the
 * dots from selector.maxPage, FreashPosition lays them out in a line, and Update sets the chosen
 * and unchosen sprites every frame, also laying them out again when freashPositionInRuntime is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//===========================
// date : 2015-7-27 13:57:07
// decription : for switch point
//===========================
public class PagePoint1 : MonoBehaviour {
	public Sprite choosePoint;
	public Sprite noChoosePoint;
	public float xDistance =10;
	public float yDistance ;
	public Vector2 positionOffset = Vector2.zero;
	
	public List<Image> points = new List<Image>();

	public PageSelect selector;

	public bool freashPositionInRuntime;
	// Use this for initialization
	void Start () {
		points.Clear();
		// Creat runs 0.1 seconds after Start, so it reads selector.maxPage as it stands then.
		Invoke("Creat",0.1f);
	}

	public void Creat(){
		for(int i = 0 ; i < points.Count ; i ++){
			if(points[i] != null){
				Destroy(points[i].gameObject);
			}
		}
		points.Clear();

		for(int i = 0 ; i < selector.maxPage; i++){
			GameObject point = new GameObject();
			// Dots start at zero size; FreashPoint gives them the size of their sprite through
			// SetNativeSize.
			point.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
			point.name = "point" + i;
			point.transform.SetParent(transform);
			point.transform.localScale = Vector3.one;
			points.Add(point.GetComponent<Image>());
		}

		FreashPosition();
	}

	void FreashPosition(){
		for(int i = 0 ; i < points.Count; i++){
			// Dot i sits at i times the spacing plus the offset: xDistance 10 with no offset
			// places dots at x 0, 10 and 20.
			points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i*xDistance,i*yDistance)+positionOffset;
		}
	}

	void FreashPoint(){
		if(points.Count!=0){
			for(int i = 0 ; i < points.Count; i ++){
				points[i].sprite = noChoosePoint;
				points[i].SetNativeSize();
			}
			// selector.nowPage must index an existing dot, so it has to stay below the number of
			// dots Creat built.
			points[selector.nowPage].sprite = choosePoint;
			points[selector.nowPage].SetNativeSize();
		}
	}

	// Update is called once per frame
	void Update () {

		if(freashPositionInRuntime){
			FreashPosition();
		}

		FreashPoint();
	}
}
