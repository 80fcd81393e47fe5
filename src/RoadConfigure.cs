/*
 * One road segment. Its end is marked by roadEndTransform, and RoadControlCenter chains segments
 * end to start. When a segment is attached, BeginRoad and EndRoad show either the loop joint
 * pieces (same sub-type on both sides) or the non-loop ones. They do this by scaling transform
 * lists to one or zero and toggling object lists. The highLimit flag and highLimitValue feed the
 * camera's height limit, and randomItem decorations appear only at a sub-type change.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class RoadConfigure : PropertyAccessor
{
	/// <summary>
	/// Recomputed on every RoadLength read; 100 is only the value before the first read.
	/// </summary>
	private float roadLength = 100;
	public bool highLimit = false;
	public int roadSubType = 0;
	public List<int> preRoadType = new List<int>();
	/// <summary>
	/// Sub-types allowed to follow this road when RoadControlCenter.freeRandomRoad is false.
	/// </summary>
	public List<int> nextRoadType = new List<int>();


	public Transform roadEndTransform;
	public float highLimitValue = 15;
	public GameObject[] items;

	public bool beginLoopFlag;
	public Transform[] beginLoopItems;
	public List<GameObject> beginLoopActiveItems = new List<GameObject>();
	public Transform[] beginUnLoopItems;
	public List<GameObject> beginUnLoopActiveItems = new List<GameObject>();

	public bool endLoopFlag;
	public Transform[] endLoopItems;
	public List<GameObject> endLoopActiveItems = new List<GameObject>();
	public Transform[] endUnLoopItems;
	public List<GameObject> endUnLoopActiveItems = new List<GameObject>();

	public int currentPreRoadType;
	public int currentNextRoadType;
	public RoadItemRandom randomItem;

	public float EndPosition
	{
		get
		{
			return roadEndTransform.position.z;
		}
	}

	/// <summary>
	/// End z minus this road's own z. Example: a start at 0 and an end at 100 give 100.
	/// </summary>
	public float RoadLength
	{
		get
		{
			roadLength = roadEndTransform.position.z - MyTransform.position.z;
			return roadLength;
		}
	}
	


	/// <summary>
	/// Records the previous sub-type and hides all random items. They stay hidden unless EndRoad
	/// later sees a sub-type change.
	/// </summary>
	public void BeginRoad(bool loopFlag, int preRoadType = 0)
	{
		beginLoopFlag = loopFlag;
		if (beginLoopFlag)
		{
			for (int i = 0; i < beginLoopItems.Length; i++)
			{
				beginLoopItems[i].localScale = Vector3.one;
			}
			for (int i = 0; i < beginUnLoopItems.Length; i++)
			{
				beginUnLoopItems[i].localScale = Vector3.zero;
			}
		}
		else
		{
			for (int i = 0; i < beginLoopItems.Length; i++)
			{

				beginLoopItems[i].localScale = Vector3.zero;
			}
			for (int i = 0; i < beginUnLoopItems.Length; i++)
			{
				beginUnLoopItems[i].localScale = Vector3.one;

			}
		}
		UnlockTypePanel.ToggleOjectActive(beginLoopActiveItems, beginLoopFlag);
		UnlockTypePanel.ToggleOjectActive(beginUnLoopActiveItems, !beginLoopFlag);

		currentPreRoadType = preRoadType;

		if (randomItem != null)
			randomItem.HideAll();
	}

	/// <summary>
	/// Same joint switch at the far end. Random items are shown only when the next sub-type differs
	/// from the one BeginRoad stored: previous 2 and next 3 rolls them, while 2 and 2 leaves them
	/// hidden.
	/// </summary>
	public void EndRoad(bool loopFlag, int nextRoadType = 0)
	{
		endLoopFlag = loopFlag;
		if (endLoopFlag)
		{
			for (int i = 0; i < endLoopItems.Length; i++)
			{
				endLoopItems[i].localScale = Vector3.one;
			}
			for (int i = 0; i < endUnLoopItems.Length; i++)
			{
				endUnLoopItems[i].localScale = Vector3.zero;
			}
		}
		else
		{
			for (int i = 0; i < endLoopItems.Length; i++)
			{
				endLoopItems[i].localScale = Vector3.zero;
			}
			for (int i = 0; i < endUnLoopItems.Length; i++)
			{
				endUnLoopItems[i].localScale = Vector3.one;
			}
		}
		UnlockTypePanel.ToggleOjectActive(endLoopActiveItems, endLoopFlag);
		UnlockTypePanel.ToggleOjectActive(endUnLoopActiveItems, !endLoopFlag);

		currentNextRoadType = nextRoadType;

		if (currentNextRoadType != currentPreRoadType && randomItem != null)
			randomItem.ShowRandomItems();
	}


	/// <summary>
	/// Set when the road is placed and cleared once a successor is attached, so each road spawns at
	/// most one follower. A failed attempt leaves it set, and the attempt repeats the next frame.
	/// </summary>
	public bool needNextRoad = true;
	/// <summary>
	/// A successor is added once this road's end is within this many units ahead of the camera.
	/// </summary>
	public int NextRoadEnableOffset = 110;

	void Start()
	{
	}
}
