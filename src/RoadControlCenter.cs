/*
 * Streams road segments from a fixed pool. Init sets the road textures for the road type, parks
 * every pooled road behind the start and places the first road. Each frame, Update adds a
 * successor for roads whose end is near, returns roads far behind the camera to the pool, and
 * passes upcoming height limits to the camera. unUsedRoadList and currentRoadList hold the pooled
 * and placed roads, and SetRoadUsed and SetRoadUnused move roads between them.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;


public class RoadControlCenter : PropertyAccessor
{
	public GameControlCenter gameControlCenter;
	/// <summary>
	/// Set in Awake, so Singleton returns null before then and returns the last instance to wake.
	/// </summary>
	private static RoadControlCenter _roadControlCenter;

	public Transform roadCollision;
	public List<RoadConfigure> currentRoadList = new List<RoadConfigure>();
	public List<RoadConfigure> unUsedRoadList = new List<RoadConfigure>();
	/// <summary>
	/// Scratch list rebuilt by AddNextRoad; Init works on a local list with the same name instead.
	/// </summary>
	public List<RoadConfigure> freedomRoadList = new List<RoadConfigure>();
	public Material[] roadMaterial;
	public Texture[] unidirectionRoadTextures;
	public Texture[] bidirectionRoadTextures;

	public int initRoadIndex;
	public RoadConfigure initRoad;
	public bool loopFlag;
	/// <summary>
	/// The chance that a successor's sub-type differs from the last road's.
	/// </summary>
	public float roadTypeChangeProbability; //概率0 - 1
	public float currentRate;

	public bool randomInitRoadIndex = true;
	public bool freeRandomRoad = true;

	/// <summary>
	/// Scratch candidate list rebuilt on each AddNextRoad call, not a list of all roads.
	/// </summary>
	public List<RoadConfigure> allRoadList = new List<RoadConfigure>();

	public static RoadControlCenter Singleton()
	{
		return _roadControlCenter;
	}

	void Awake()
	{
		_roadControlCenter = this;
	}

	/// <summary>
	/// Requires a child named "RoadCollision". The texture arrays are indexed in step with
	/// roadMaterial, so each needs at least as many entries.
	/// </summary>
	public void Init()
	{
		roadCollision = MyTransform.FindChild("RoadCollision");
		roadCollision.localScale = new Vector3(1, 1, ConstDataConfigure.MaxViewDistance);

		gameControlCenter = GameControlCenter.Singleton();
		if (gameControlCenter.currentRoadType == RoadType.Unidirection)
		{
			for (int i = 0; i < roadMaterial.Length; i++)
			{
				roadMaterial[i].mainTexture = unidirectionRoadTextures[i];
			}
		}
		else
		{
			for (int i = 0; i < roadMaterial.Length; i++)
			{
				roadMaterial[i].mainTexture = bidirectionRoadTextures[i];
			}
		}
		for (int i = 0; i < unUsedRoadList.Count; i++)
		{
			// Parks the road fully behind the start. Example: length 100 and racerDistanceOffset
			// 10 give -110, so its end sits at the camera's starting z.
			if (unUsedRoadList[i].ZPosition > -(unUsedRoadList[i].RoadLength + ConstDataConfigure.racerDistanceOffset))
			{
				unUsedRoadList[i].ZPosition = -(unUsedRoadList[i].RoadLength + ConstDataConfigure.racerDistanceOffset);
			}
			unUsedRoadList[i].endLoopFlag = false;
			unUsedRoadList[i].EndRoad(true);
			unUsedRoadList[i].beginLoopFlag = true;
			unUsedRoadList[i].BeginRoad(false);
		}

		List<RoadConfigure> freedomRoadList = new List<RoadConfigure>();
		freedomRoadList.AddRange(unUsedRoadList);
		// The i-- after RemoveAt keeps the element that shifts into slot i from being skipped.
		for (int i = 0; i < freedomRoadList.Count; i++)
		{
			if (freedomRoadList[i].roadSubType < 0)
			{
				freedomRoadList.RemoveAt(i);
				i--;
			}
		}

		// The index refers to the filtered list. An initRoad with a negative sub-type is not
		// found, so the serialized index is used.
		if (initRoad != null && freedomRoadList.IndexOf(initRoad) != -1)
		{
			initRoadIndex = freedomRoadList.IndexOf(initRoad);
		}

		// Without an initial road, or with both random flags on, the start is random.
		// initRoadIndex indexes the filtered list, not unUsedRoadList.
		if (initRoad == null || randomInitRoadIndex && freeRandomRoad)
		{
			// Random.Range with ints excludes the top value, so with 3 roads it yields 0 to 299.
			// Each remainder then comes up 100 times, giving a uniform pick.
			initRoadIndex = (Random.Range(0, freedomRoadList.Count * 100)) % freedomRoadList.Count;
		}

		// The first road has no predecessor and starts at the camera's starting z.
		SetRoadUsed(freedomRoadList[initRoadIndex], -ConstDataConfigure.racerDistanceOffset);
	}

	/// <summary>
	/// Per road, the successor check runs before the run-out check, and a removed road skips the
	/// height check. The height limit is requested while the road's start is less than
	/// MaxViewDistance / 5 ahead of the player; for example, 500 gives 100 units. LimitHeight
	/// ignores repeats, so calling it every frame has no further effect.
	/// </summary>
	void Update()
	{
		for (int i = 0; i < currentRoadList.Count; i++)
		{

			if (currentRoadList[i].needNextRoad && NeedNextRoad(currentRoadList[i]))
			{
				AddNextRoad(currentRoadList[i]);
			}
			if (RunOut(currentRoadList[i]))
			{
				SetRoadUnused(currentRoadList[i]);
				continue;
			}
			if (currentRoadList[i].highLimit && currentRoadList[i].ZPosition - gameControlCenter.playerCar.ZPosition < ConstDataConfigure.MaxViewDistance / 5f)
			{
				gameControlCenter.racerCamera.LimitHeight(currentRoadList[i], currentRoadList[i].highLimitValue);
			}
		}
		ZPosition = gameControlCenter.racerCamera.ZPosition;
	}

	/// <summary>
	/// With a predecessor, both joints loop only when the sub-types match. Position and
	/// needNextRoad are applied only when the road is newly placed.
	/// </summary>
	public void SetRoadUsed(RoadConfigure targetRoad, float position, RoadConfigure lastRoad = null)
	{
		if (lastRoad == null)
		{
			targetRoad.BeginRoad(false);
		}
		else
		{
			loopFlag = targetRoad.roadSubType == lastRoad.roadSubType;
			targetRoad.BeginRoad(loopFlag, lastRoad.roadSubType);
			lastRoad.EndRoad(loopFlag, targetRoad.roadSubType);
		}

		if (unUsedRoadList.Contains(targetRoad))
		{
			unUsedRoadList.Remove(targetRoad);
		}
		if (!currentRoadList.Contains(targetRoad))
		{
			currentRoadList.Add(targetRoad);
			targetRoad.needNextRoad = true;
			targetRoad.ZPosition = position;
		}
	}

	/// <summary>
	/// The height limit is lifted only on the road's first return to the pool; UnLimitCameraHigh
	/// ignores roads that did not set it.
	/// </summary>
	public void SetRoadUnused(RoadConfigure targetRoad)
	{
		if (!unUsedRoadList.Contains(targetRoad))
		{
			unUsedRoadList.Add(targetRoad);
			if (targetRoad.highLimit)
			{
				gameControlCenter.racerCamera.UnLimitCameraHigh(targetRoad);
			}
		}
		if (currentRoadList.Contains(targetRoad))
		{
			currentRoadList.Remove(targetRoad);
		}
	}

	/// <summary>
	/// The successor attaches after the last road in currentRoadList, which is not necessarily
	/// targetRoad. Candidates are every pooled road, or with freeRandomRoad off only the sub-types
	/// in the last road's nextRoadType. With two or more candidates, a roll below
	/// roadTypeChangeProbability, or a negative last sub-type, keeps only different sub-types;
	/// otherwise only the same sub-type is kept. Example: probability 0.3, a roll of 0.5 and last
	/// sub-type 2 leave only sub-type 2.
	/// </summary>
	public void AddNextRoad(RoadConfigure targetRoad)
	{
		if (currentRoadList.Count < 1)
			return;
		RoadConfigure lastRoad = currentRoadList[currentRoadList.Count - 1];
		allRoadList.Clear();
		freedomRoadList.Clear();
		foreach (RoadConfigure roadConfigure in unUsedRoadList)
		{
			if (freeRandomRoad || lastRoad.nextRoadType.Contains(roadConfigure.roadSubType))
			{
				freedomRoadList.Add(roadConfigure);
			}
		}
		if (freedomRoadList.Count > 1)
		{
			currentRate = UnityEngine.Random.Range(0, 1.0f);
			if (currentRate < roadTypeChangeProbability || lastRoad.roadSubType < 0)
			{
				for (int i = 0; i < freedomRoadList.Count; i++)
				{
					if (freedomRoadList[i].roadSubType == lastRoad.roadSubType)
						continue;
					allRoadList.Add(freedomRoadList[i]);
				}
			}
			else
			{
				for (int i = 0; i < freedomRoadList.Count; i++)
				{
					if (freedomRoadList[i].roadSubType == lastRoad.roadSubType)
					{
						allRoadList.Add(freedomRoadList[i]);
					}
					else
					{
						continue;
					}
				}
			}
		}

		// If the preference left nothing, or there was only one candidate, any candidate may be
		// used. With none at all, needNextRoad stays set for a retry.
		if (allRoadList.Count <= 0)
			allRoadList.AddRange(freedomRoadList);

		if (allRoadList.Count <= 0)
			return;
		int nextRoadIndex = (Random.Range(0, allRoadList.Count * 100)) % allRoadList.Count;
		// Placed at the last road's end z, so segments abut.
		SetRoadUsed(allRoadList[nextRoadIndex], lastRoad.EndPosition, lastRoad);
		targetRoad.needNextRoad = false;
	}

	public bool NeedNextRoad(RoadConfigure targetRoad)
	{
		// Example: end 300, camera 200 and offset 110 give a gap of 100, which is not above 110,
		// so a successor is needed.
		if (targetRoad.EndPosition - gameControlCenter.racerCamera.ZPosition > targetRoad.NextRoadEnableOffset)
		{
			return false;
		}
		return true;
	}

	public bool RunOut(RoadConfigure targetRoad)
	{
		// True once the camera has passed the road's end by more than RoadDisableOffset.
		if (gameControlCenter.racerCamera.ZPosition - targetRoad.EndPosition > ConstDataConfigure.RoadDisableOffset)
		{
			return true;
		}
		return false;
	}
}
