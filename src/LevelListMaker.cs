/*
 * Clones a template level item into a grid that is split into pages, and positions each copy by
 * its index. MakeList creates the copies and, if pagebg is set, the page backgrounds, then hides
 * both templates. FreashPosition lays the copies out, and Update repeats that every frame while
 * freashPosition is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelListMaker : MonoBehaviour
{
	public GameObject copyLevel;

	public GameObject pagebg;

	public int tileX = 5;

	public int tileY = 2;

	public float tileXDistance = 10f;

	public float tileYDistance = 10f;

	public float pageDistance = 1280f;

	public int makeNumber = 30;

	public bool usePrefabInitPositionOffset;

	public Vector2 positionOffset;

	public bool useYDir;

	public bool autoMaker;

	public bool freashPosition;

	private List<GameObject> list = new List<GameObject>();

	private void Awake()
	{
		if (autoMaker)
		{
			MakeList(makeNumber);
		}
		InitPositionOffset();
	}

	private void InitPositionOffset()
	{
		if (usePrefabInitPositionOffset)
		{
			positionOffset = copyLevel.GetComponent<RectTransform>().anchoredPosition;
		}
	}

	public int GetPageCountPer()
	{
		return tileX * tileY;
	}

	/// <summary>
	/// Uses integer division before rounding, so with 5x2 tiles level 10 gives 9/10 = 0 and level
	/// 11 gives 10/10 = 1.
	/// </summary>
	public int GetLevelPage(int nowlevel)
	{
		return Mathf.CeilToInt((nowlevel - 1) / GetPageCountPer());
	}

	/// <summary>
	/// A number of zero or less still yields one copy, because the break check runs after the first
	/// clone.
	/// </summary>
	public List<GameObject> MakeList(int number)
	{
		list.Clear();
		int itemCount = 0;
		int pageIndex = 0;
		copyLevel.SetActive(true);
		if (pagebg)
		{
			pagebg.SetActive(true);
		}
		for (int i = 0; i < 1000000; i++)
		{
			GameObject item = Object.Instantiate(copyLevel);
			item.transform.SetParent(copyLevel.transform.parent);
			item.transform.localScale = copyLevel.transform.localScale;
			item.transform.position = copyLevel.transform.position;
			item.transform.rotation = copyLevel.transform.rotation;
			item.name = copyLevel.name + "_" + itemCount;
			list.Add(item);
			itemCount++;
			if (number <= itemCount)
			{
				FreashPosition();
				copyLevel.SetActive(false);
				if (pagebg)
				{
					pagebg.SetActive(false);
				}
				break;
			}
			// Makes a page when (i+1)/(tileX*tileY) equals pageIndex. With 10 tiles that happens
			// at i=0 and i=9, so making exactly 10 items breaks before page 1 is created.
			if (!pagebg || (i + 1) / (tileX * tileY) != pageIndex)
			{
				continue;
			}
			GameObject page = Object.Instantiate(pagebg);
			page.transform.parent = pagebg.transform.parent;
			page.transform.localScale = pagebg.transform.localScale;
			page.name = pagebg.name + "_" + pageIndex;
			if (useYDir)
			{
				page.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, pageIndex * pageDistance);
			}
			else
			{
				page.GetComponent<RectTransform>().anchoredPosition = new Vector2(pageIndex * pageDistance, 0f);
			}
			// Moving the page to sibling index 0 draws it behind the level items.
			page.GetComponent<RectTransform>().SetSiblingIndex(0);
			pageIndex++;
		}
		return list;
	}

	/// <summary>
	/// Rows fill first within a page. With 5x2 tiles and distances of 10, index 12 lands at page 1,
	/// row 0, column 2, which is x = 1280 + 20 and y = 0 before positionOffset is added.
	/// </summary>
	public void FreashPosition()
	{
		InitPositionOffset();
		int index = 0;
		for (int i = 0; i < 1000000; i++)
		{
			for (int j = 0; j < tileY; j++)
			{
				for (int k = 0; k < tileX; k++)
				{
					if (useYDir)
					{
						list[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(tileXDistance * k, pageDistance * i + tileYDistance * j) + positionOffset;
					}
					else
					{
						list[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(pageDistance * i + tileXDistance * k, tileYDistance * j) + positionOffset;
					}
					index++;
					if (index >= list.Count)
					{
						return;
					}
				}
			}
		}
	}

	private void Update()
	{
		if (list.Count != 0 && freashPosition)
		{
			FreashPosition();
		}
	}
}
