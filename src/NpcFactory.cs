/*
 * Spawns, steers and removes the traffic around the player car and, in track mode, a series of
 * challenger cars that the player must pull away from. Init has to run before the per-frame
 * methods do useful work, because it caches GameControlCenter, orders the makers and challenger
 * prefabs, and picks the starting traffic cap for the game mode. Each Update moves the in-range
 * makers ahead of the player and asks them to spawn through CreateTrafficNpc or
 * CreateChallengeNpc. It also removes traffic that falls too far behind or ahead and decides when
 * the current challenger is beaten. Each FixedUpdate works out the challenger's throttle and
 * steering from the cars ahead of it, using XSpaceCull to find open lateral gaps and
 * ChangeLaneDecide to cancel some swerves. usedNpcDictionary counts live traffic by the first two
 * characters of the prefab name, so a prefix already on the road is skipped while other prefixes
 * remain.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using ExtensityMethodLibrary;
using DG.Tweening;
using GameDataEditor;

/// <summary>
/// Update and FixedUpdate share state through the fields below; currentChallenger in particular is
/// set and cleared in Update and read every physics step.
/// </summary>
public class NpcFactory : PropertyAccessor
{

    /// <summary>
    /// Set by Awake and returned by Singleton(); if several instances wake, the last one wins.
    /// </summary>
    private static NpcFactory _npcFactory;

    public GameControlCenter gameControlCenter;

    /// <summary>
    /// Init sorts these makers by absolute lane index and renames them; every frame Update pushes
    /// each maker that is within view distance further ahead.
    /// </summary>
    public List<NpcMaker> npcMakerList = new List<NpcMaker>();

    /// <summary>
    /// This is the per-frame creation quota in Update's multi-maker branch; the value 1 selects the
    /// lane-overlap branch instead, and TrackMode forces it to 1.
    /// </summary>
    public int npcMakerMakelimitCount = 2;

    public int offsetCount = 1;

    /// <summary>
    /// This is how far an in-range maker moves forward each frame; Init overwrites it from
    /// ConstDataConfigure.
    /// </summary>
    public int npcMakerDistanceOffset = 100;

    public int npcMakerDistanceInitOffset = 200;

    /// <summary>
    /// This is the chance, from 0 to 1, that a CreateTrafficNpc call that is under the cap actually
    /// spawns a car.
    /// </summary>
    public float npcMakerProbability;
    /// <summary>
    /// This is the chance that a new traffic car gets a scheduled lane change; for example, 0.01
    /// means about one car in a hundred.
    /// </summary>
    public float trafficNpcChangeLaneProbability = 0.01f;
    
    /// <summary>
    /// While true, the editor keys in Update are live and CreateTrafficNpc spawns only
    /// npcPrefabList[testNpcPrefabIndex], without updating usedNpcDictionary.
    /// </summary>
    public bool testNpcPrefab = true;
    public List<GameObject> npcPrefabList = new List<GameObject>();

    public Transform sceneDirectionLight;

    /// <summary>
    /// Only x and z are written, each as +1 or -1 from the scene's directional light; they are
    /// passed to SetShadowPosition on each new traffic car.
    /// </summary>
    public Vector3 shadowOffsetFlag;

    /// <summary>
    /// The key is the first two characters of a prefab name and the value is the number of live
    /// traffic cars that share that prefix; a value of 0 or below counts as unused.
    /// </summary>
    public Dictionary<string ,int > usedNpcDictionary = new Dictionary<string, int>();

    private Transform npcAndNpcMakerParent;
    /// <summary>
    /// This scratch list is refilled on each non-test CreateTrafficNpc call with the prefabs whose
    /// prefix is not in use.
    /// </summary>
    public List<GameObject> npcCanUsePrefabList = new List<GameObject>();
    public GameObject npcMakerPrefab;
    /// <summary>
    /// This holds the live traffic cars; Update removes from it while looping backward, and the
    /// challenger logic reads it every step.
    /// </summary>
    public List<TrafficNpc> currentTrafficNpcList = new List<TrafficNpc>();
    public float changeLaneSpeed = 40f;

    public MeshDamager currentMeshDamager;

    public int testNpcPrefabIndex;
    /// <summary>
    /// This is the configured cap; currentMaxCount is the speed-scaled cap that CreateTrafficNpc
    /// actually checks.
    /// </summary>
    public int trafficNpcMaxCount;

    /// <summary>
    /// x is the steering and y the throttle for the challenger; both are recomputed every
    /// FixedUpdate and copied to ctrlDir and accelerationDir.
    /// </summary>
    public Vector2 challengeNpcControlVector;

    public List<ChallengeNpc> challengeNpcPrefabList = new List<ChallengeNpc>();

    public ChallengeNpc currentChallenger;

    /// <summary>
    /// This list is rebuilt every FixedUpdate with the traffic inside the challenger's detection
    /// window; XSpaceCull and ChangeLaneDecide read it.
    /// </summary>
    public List<TrafficNpc> challengerForwardTrafficNpcList = new List<TrafficNpc>();

    public float firstChallengeDistance = 20f;

    public Vector2 firstChallengeRoadOffsetRange = new Vector2(-5f, 5f);

    public float tweenTimeDuration = 0.2f;

    public float currentDetectionDistance;

    /// <summary>
    /// This is the cooldown before another challenger may spawn; Update decrements it only while no
    /// challenger exists.
    /// </summary>
    public float challengeCreateLeftTime = 0f;

    /// <summary>
    /// This indexes levelData.dataList1 and advances by one each time a challenger is beaten.
    /// </summary>
    public int currentChallengeNpcIndex = 0;

    /// <summary>
    /// CreateChallengeNpc resets it from levelData.Time; Update decrements it while the game runs
    /// and countChallengeLeftTime is set.
    /// </summary>
    public float challengeLeftTime;

    public bool countChallengeLeftTime = false;

    public bool countChallengeLeftTimeInCreate = true;

    /// <summary>
    /// This counts the seconds the camera has stayed continuously past the defeat distance from the
    /// challenger; it resets to 0 as soon as the gap closes.
    /// </summary>
    public float runHeadTime = 0f;

    /// <summary>
    /// These are x intervals on the road, with x as the left edge and y as the right edge; the free
    /// list stays sorted left to right inside XSpaceCull.
    /// </summary>
    public List<Vector2> freeSpaceXPositionVectorList = new List<Vector2>();
    public List<Vector2> busySpaceXPositionVectorList = new List<Vector2>();
    public Vector2 tempSpaceXPositionVector = new Vector2();
    public Vector3 maxSpaceXPositionVector = new Vector3();

    /// <summary>
    /// These are scratch values for XSpaceCull; they are fields, so their last values stay visible
    /// between calls.
    /// </summary>
    public int minXIndex = -1;
    public int maxYIndex = -1;
    public int closedIndex = -1;
    public float minDistance = float.MaxValue;

    /// <summary>
    /// These are set each FixedUpdate by the player-proximity test and then passed to XSpaceCull or
    /// used to pick the blocking branch.
    /// </summary>
    public bool playerForward;

    public bool playerInSide;

    public float currentDistance;

    public float tempDirection;

    public float tempZOffset = 0f;

    public bool needToChangeLane = false;

    /// <summary>
    /// This is the number of seconds between +1 steps of trafficNpcMaxCount; Init sets it per game
    /// mode.
    /// </summary>
    public float MaxCountIncreaseInterval = 120f;

    public float increaseLeft;

    public bool autoIncreaseTrafficNpcMaxCount = true;

    /// <summary>
    /// Update recomputes this from trafficNpcMaxCount and the player's speed.
    /// </summary>
    public int currentMaxCount = 0;

    public float carGroupHitSoundInterval = 1f;
    public float carGroupHitSoundLeftTime = 1f;

    /// <summary>
    /// This is recounted every frame as the number of listed traffic cars flagged hasBeenCollision.
    /// </summary>
    public int currentCarHitCount;

    public int carGroupHitMinCount = 3;

    public void PlayCarGroupHitSound()
    {
        // Resetting the cooldown here means that another group-hit sound needs a full interval to
        // pass first.
        carGroupHitSoundLeftTime = carGroupHitSoundInterval;

        Main.PlaySound("CarGroupHit");
    }

    public static NpcFactory Singleton()
    {

        // Returns null until some instance has run Awake.
        return _npcFactory;
    }

	// Use this for initialization
	void Awake () {
        // Only registers the instance; the setup that Update and FixedUpdate rely on happens in
        // Init, which is a separate public call.
        _npcFactory = this;

        
      
	}
    void Start()
    {

    }
    public void Init()
    {
        // This runs before the sort because the comparer below reads performance on every entry.
        ExtensityMethod.ClearNullItem(ref challengeNpcPrefabList);

        List<GDECarData> cars = GDEDataExtensions.GetDataList<GDECarData>();
        // Orders the challenger prefabs by where their RacerName falls in the GDE car list, so the
        // numbers in levelData.dataList1 select prefabs in that order.
        challengeNpcPrefabList.Sort(delegate (ChallengeNpc a, ChallengeNpc b)
        {
            return cars.GetElementIndex(a.performance.RacerName) - cars.GetElementIndex(b.performance.RacerName);
        });

        // A new parent object is created on each Init call, and the makers and every spawned
        // traffic car are parented under it.
        npcAndNpcMakerParent = new GameObject("NpcAndNpcMakerParent").transform;
        npcAndNpcMakerParent.position = Vector3.zero;

        gameControlCenter = GameControlCenter.Singleton();

        // Sorting by absolute lane index puts the inner lanes first; for example, lanes 3, -1 and
        // 2 become -1, 2 and 3. With a quota above 1, the inner makers therefore claim the
        // per-frame spawns first.
        npcMakerList.Sort(delegate (NpcMaker a, NpcMaker b)
        {
            return Mathf.Abs(a.laneIndex) - Mathf.Abs(b.laneIndex);
        });
        for (int i = 0; i < npcMakerList.Count; i++)
        {
            // The 1-based position after sorting is appended to each maker's name, so the names
            // follow the new order.
            npcMakerList[i].name += (i + 1).ToString();
            npcMakerList[i].transform.parent = npcAndNpcMakerParent;
        }
        

        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode)
        {
            // Track mode starts at the minimum traffic count and creates at most one car per
            // frame, through the lane-overlap branch in Update.
            trafficNpcMaxCount = ConstDataConfigure.ChallengeTrafficNpcMinCountLimit;
            if (ConstDataConfigure.ChallengerInitInFirstTime)
            {
                // A null maker makes CreateChallengeNpc place the first challenger a fixed
                // distance ahead of the player instead of at a maker.
                currentChallenger = CreateChallengeNpc(0, null);
            }
            npcMakerMakelimitCount = 1;
            MaxCountIncreaseInterval = ConstDataConfigure.ChallengeMaxCountIncreaseInterval;
        }
        else
        {
            MaxCountIncreaseInterval = ConstDataConfigure.NormalMaxCountIncreaseInterval;
            // Outside track mode the challenge timer never runs, because only TrackMode's
            // FixedUpdate path sets this flag to true.
            countChallengeLeftTime = false;

            if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.NormalMode)
            {
                // The level's starting count is clamped into 0 through the challenge limit; for
                // example, with a limit of 12 a level value of 20 becomes 12.
                trafficNpcMaxCount = Mathf.Clamp(gameControlCenter.levelData.initTrafficNpcMaxCount, 0, ConstDataConfigure.ChallengeTrafficNpcMaxCountLimit);
            }
            else
            {
                // Other modes keep the Inspector value but clamp it into the same range.
                trafficNpcMaxCount = Mathf.Clamp(trafficNpcMaxCount, 0, ConstDataConfigure.ChallengeTrafficNpcMaxCountLimit);
            }
        }

        npcMakerDistanceOffset = ConstDataConfigure.NpcMakerDistanceOffset;

        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.CasualMode)
        {
            autoIncreaseTrafficNpcMaxCount = false;
            // The start cap above is for the other modes: Casual keeps the density of its slider.
            gameControlCenter.gamePlaymenu.casualTrafficDensity.RefresTrafficDensity();
        }
        // The growth timer starts full, so the first +1 comes one whole interval after Init.
        increaseLeft = MaxCountIncreaseInterval;


        // If no light was assigned, the first directional light that FindObjectsOfType returns is
        // used.
        if (sceneDirectionLight == null)
        {
            Light[] allLights = FindObjectsOfType<Light>();
            for (int i = 0; i < allLights.Length; i++)
            {
                //direction
                if (allLights[i].type == LightType.Directional)
                {
                    sceneDirectionLight = allLights[i].transform;
                    break;
                }
            }
        }
        if (sceneDirectionLight != null)
        {

            // An angle of 90 degrees or less means that the light's forward vector has no negative
            // component along the axis. For example, a light pointing straight down is at 90
            // degrees to both axes, so both flags become +1.
            if (Vector3.Angle(sceneDirectionLight.forward, Vector3.forward) <= 90)
            {
                this.shadowOffsetFlag.z = 1f;
            }
            else
            {
                this.shadowOffsetFlag.z = -1f;
            }
            if (Vector3.Angle(sceneDirectionLight.forward, Vector3.right) <= 90)
            {
                this.shadowOffsetFlag.x = 1f;
            }
            else
            {
                this.shadowOffsetFlag.x = -1f;
            }
        }
    }
	// Update is called once per frame
	void Update () {
        // The editor-only test keys work only while testNpcPrefab is set.
        if (Application.isEditor && testNpcPrefab)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                testNpcPrefabIndex++;
                // The index wraps at the list size; for example, with 5 prefabs, index 4 plus one
                // becomes 0.
                testNpcPrefabIndex %= npcPrefabList.Count;
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                if (currentMeshDamager == null)
                {
                    // The MeshDamager is looked up once on the first R press and cached after
                    // that.
                    currentMeshDamager = this.gameControlCenter.playerCar.gameObject.GetComponent<MeshDamager>();
                }
                currentMeshDamager.ResetVerticesDataByOther();
            }
        }

        if (autoIncreaseTrafficNpcMaxCount)
        {
            // The countdown uses unscaled frame time and also runs while the game is not in the
            // running state.
            increaseLeft -= Time.deltaTime;

            if (increaseLeft < 0)
            {
                increaseLeft = MaxCountIncreaseInterval;
                trafficNpcMaxCount++;
                // For example, with an interval of 120 and a start of 4, the cap is 5 after 120
                // seconds and 6 after 240 seconds, up to TrafficNpcMaxCountLimit.
                trafficNpcMaxCount = Mathf.Clamp(trafficNpcMaxCount, 0, ConstDataConfigure.TrafficNpcMaxCountLimit);
                //如果有挑战赛存在，并且交通车辆超过了正常值
                if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode && trafficNpcMaxCount > ConstDataConfigure.ChallengeTrafficNpcMaxCountLimit)
                {
                    trafficNpcMaxCount = ConstDataConfigure.ChallengeTrafficNpcMaxCountLimit;
                }
            }
        }
        if (trafficNpcMaxCount > 2)
        {
            // The cap scales from half to the full value with the player's speed percent. For
            // example, with a cap of 10 and SpeedPercent 0.6, the result is (int)(10*0.5*1.6) = 8,
            // and it never drops below 1.
            currentMaxCount = Mathf.Clamp((int)(this.trafficNpcMaxCount * 0.5f * (1 + this.gameControlCenter.playerCar.SpeedPercent)), 1, trafficNpcMaxCount);
        }
        else
        {
            // Caps of 2 or less are used as they are, so a cap of 0 allows no traffic at all.
            currentMaxCount = trafficNpcMaxCount;
        }

        if (currentChallenger != null && countChallengeLeftTime && gameControlCenter.currentGameState == GameState.Runing)
        {
            challengeLeftTime -= Time.deltaTime;
        }

        // The count is rebuilt from zero on each frame, so a collided car adds to it only while it
        // is still in the list.
        currentCarHitCount = 0;

        // The loop runs backward so that RemoveAt does not shift the cars that are still to be
        // visited.
        for (int index = currentTrafficNpcList.Count - 1; index >= 0; index--)
        {
            if (currentTrafficNpcList[index].hasBeenCollision)
            {
                currentCarHitCount++;
            }
            // A car that moved aside for the challenger is sent back once the challenger's Z
            // exceeds the car's Z by more than half of both lengths combined.
            if (currentTrafficNpcList[index].changeLaneForChallenger && currentChallenger != null)
            {
                if (currentChallenger.ZPosition > currentTrafficNpcList[index].ZPosition + currentTrafficNpcList[index].npcLength * 0.5f + currentChallenger.npcLength * 0.5f)
                {
                    currentTrafficNpcList[index].RebackChangeLane();
                }
            }

            //如果交通车辆有换道要求
            if (currentTrafficNpcList[index].enableChangeLaneAction)
            {
                //并且玩家距离交通车辆小于换道距离
                if ((currentTrafficNpcList[index].ZPosition - gameControlCenter.playerCar.ZPosition) < currentTrafficNpcList[index].changeLaneActionOffset)
                {
                    // On a one-way road a car more than two lanes out to either side may only move
                    // inward; the inner lanes pick a direction at random.
                    if (this.gameControlCenter.currentRoadType == RoadType.Unidirection)
                    {
                        //如果在右边第二车道，则只能向左换道
                        if (currentTrafficNpcList[index].laneIndex > 2)
                        {
                            currentTrafficNpcList[index].BeginChangeLane(-1);
                        }
                        else if (currentTrafficNpcList[index].laneIndex < -2)
                        {
                            //如果在左边第二车道，则只能向右换道
                            currentTrafficNpcList[index].BeginChangeLane(1);
                        }
                        else
                        {
                            // A single roll of 0 to 1 gives an even split between right (+1) and
                            // left (-1).
                            float randomDir = UnityEngine.Random.Range(0f, 1f);

                            if (randomDir > 0.5f)
                            {
                                currentTrafficNpcList[index].BeginChangeLane(1);
                            }
                            else
                            {
                                currentTrafficNpcList[index].BeginChangeLane(-1);
                            }
                        }

                    }
                    else if (this.gameControlCenter.currentRoadType == RoadType.Bidirection)
                    {
                        // On a two-way road the sign of the lane-change direction depends only on
                        // whether the lane is more than two lanes from the middle.
                        if (Mathf.Abs(currentTrafficNpcList[index].laneIndex) > 2)
                        {
                            currentTrafficNpcList[index].BeginChangeLane(-1);
                        }
                        else
                        {
                            currentTrafficNpcList[index].BeginChangeLane(1);
                        }
                    }
                }
            }

            // The car is removed once it is more than the behind offset back from the player.
            // Unity defers Destroy until after the frame's Update calls, so the name is still
            // readable on the next line, and clone names keep the prefab's two-character prefix.
            if (currentTrafficNpcList[index].ZPosition + ConstDataConfigure.TrafficNpcBehindDisableOffset < gameControlCenter.playerCar.ZPosition)
            {
                GameObject.Destroy(currentTrafficNpcList[index].gameObject);
                DecreaseDictionaryValue(currentTrafficNpcList[index].gameObject.name);
                currentTrafficNpcList.RemoveAt(index);

                continue;
            }
            else if (currentTrafficNpcList[index].ZPosition > gameControlCenter.playerCar.ZPosition + ConstDataConfigure.TrafficNpcForwardDisableOffset)
            {
                // Cars too far ahead are removed the same way, which also frees their prefix in
                // usedNpcDictionary.
                GameObject.Destroy(currentTrafficNpcList[index].gameObject);
                DecreaseDictionaryValue(currentTrafficNpcList[index].gameObject.name);
                currentTrafficNpcList.RemoveAt(index);
                continue;
            }

            
        }

        

        // The cooldown keeps falling until it passes below zero and then stays there until the
        // next group sound.
        if (carGroupHitSoundLeftTime >= 0)
        {
            carGroupHitSoundLeftTime -= Time.deltaTime;
        }


        // For example, with a minimum of 3, three collided cars in the list and an expired
        // cooldown play the sound once and restart the cooldown.
        if (currentCarHitCount >= carGroupHitMinCount && carGroupHitSoundLeftTime < 0)
        {
            PlayCarGroupHitSound();
        }
        // The count is shared by all makers in this frame; only the multi-maker branch checks it
        // against the quota.
        int createCount = 0;
        for (int i = 0; i < npcMakerList.Count; i++)
        {
            // Makers farther than MaxViewDistance ahead of the player are skipped until the player
            // closes in.
            if (npcMakerList[i].ZPosition < gameControlCenter.playerCar.ZPosition + ConstDataConfigure.MaxViewDistance)
            {
                
                if (!npcMakerList[i].isBusyNow)
                {
                    // In single-limit mode a maker spawns only when no live traffic car overlaps
                    // its lane laterally, whatever the Z distance between them.
                    if (npcMakerMakelimitCount == 1)
                    {
                        int j = 0;
                        for (; j < currentTrafficNpcList.Count; j++)
                        {
                            // The maker's lane centre is compared with the traffic car's x, using
                            // half the maker width plus half the car width as the overlap
                            // distance.
                            if (Mathf.Abs(ConstDataConfigure.GetRoadLaneCenterXOffset(npcMakerList[i].laneIndex) - currentTrafficNpcList[j].transform.position.x)
                                < npcMakerList[i].width * 0.5 +
                                currentTrafficNpcList[j].npcWidth * 0.5f)
                            {
                                break;
                            }
                        }
                        // If the loop ran to the end, no live traffic car overlaps the lane, so a
                        // spawn is tried.
                        if (j == currentTrafficNpcList.Count)
                        {
                            // A challenger takes priority over traffic when none exists, the maker
                            // faces forward and the cooldown has run out; a null result from
                            // CreateChallengeNpc leaves this branch open on later frames.
                            if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode && currentChallenger == null && npcMakerList[i].direction > 0 && challengeCreateLeftTime <= 0)
                            {
                                currentChallenger = CreateChallengeNpc(currentChallengeNpcIndex, npcMakerList[i]);
                            }
                            else
                            {
                                CreateTrafficNpc(npcMakerList[i]);
                            }
                            // The counter goes up even when the probability roll or the cap
                            // stopped CreateTrafficNpc from spawning anything.
                            createCount++;
                        }

                    }
                    else
                    {

                        // For example, with a quota of 2, at most two spawn attempts happen this
                        // frame, and any further makers are only moved forward.
                        if (createCount < npcMakerMakelimitCount)
                        {
                            if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode && currentChallenger == null && npcMakerList[i].direction > 0 && challengeCreateLeftTime <= 0)
                            {
                                currentChallenger = CreateChallengeNpc(currentChallengeNpcIndex, npcMakerList[i]);
                            }
                            else
                            {
                                CreateTrafficNpc(npcMakerList[i]);
                            }
                                
                            createCount++;
                        }
                    }
                }
                else
                {

                }
                // Every maker in range moves forward by the offset on each frame, busy or not.
                // With an offset of 100, a maker at player Z + 50 goes to + 150, so it keeps
                // stepping ahead as long as it is in range.
                npcMakerList[i].ZPosition += npcMakerDistanceOffset;


            }
            
        }

        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode && gameControlCenter.currentGameState == GameState.Runing)
        {
            if (currentChallenger != null)
            {
                for (int index = 0; index < currentTrafficNpcList.Count; index++)
                {
                    // This selects traffic that laterally overlaps the challenger, is ahead of it
                    // in Z and is not already changing lanes.
                    if (Mathf.Abs(currentTrafficNpcList[index].transform.position.x - currentChallenger.transform.position.x) < currentChallenger.npcWidth * 0.5f +currentTrafficNpcList[index].npcWidth * 0.5f
                        && currentChallenger.ZPosition < currentTrafficNpcList[index].ZPosition && currentTrafficNpcList[index].changeLane == 0)
                    {
                        // Only cars strictly between the lane centres of -2 and +2 are asked to
                        // move aside; cars in the outer lanes are left in place.
                        if (currentTrafficNpcList[index].transform.position.x > ConstDataConfigure.GetRoadLaneCenterXOffset(-2))
                        {
                            if (currentTrafficNpcList[index].transform.position.x < ConstDataConfigure.GetRoadLaneCenterXOffset(2))
                            {
                                // The roll is repeated on every frame while the conditions hold.
                                // For example, with passProbability 0.1, a car stays in the way
                                // for ten frames with a chance of only 0.9^10, which is about
                                // 0.35.
                                float randomValue = UnityEngine.Random.Range(0f, 1f);
                                if (randomValue < currentChallenger.passProbability)
                                {
                                    // The car moves away from the challenger's side; if both x
                                    // values are exactly equal, neither branch runs and the car
                                    // stays.
                                    if (currentTrafficNpcList[index].transform.position.x > currentChallenger.transform.position.x)
                                    {
                                        currentTrafficNpcList[index].BeginChangeLane(1, true);
                                    }
                                    else if (currentTrafficNpcList[index].transform.position.x < currentChallenger.transform.position.x)
                                    {
                                        currentTrafficNpcList[index].BeginChangeLane(-1, true);
                                    }
                                }

                            }
                             

                        }
                    }
                }

                // The gap is measured from the racer camera's Z to the challenger's (0, 1)
                // location point.
                if (gameControlCenter.racerCamera.ZPosition - currentChallenger.GetLocationPropertyAccessor(0, 1).ZPosition > ConstDataConfigure.ChallengeDefeatedDistanceOffset)
                {
                    runHeadTime += Time.deltaTime;
                    // The camera must stay past the offset for longer than ChallengeAboveMinTime
                    // without a break; any frame back inside resets the time.
                    if (runHeadTime > ConstDataConfigure.ChallengeAboveMinTime)
                    {
                        runHeadTime = 0;
                        EndChallenge(currentChallenger);
                        // The index is advanced before the menu call, so DefeateChallenger
                        // receives the index of the next challenger; the cooldown then delays the
                        // next spawn.
                        currentChallengeNpcIndex++;
                        gameControlCenter.gamePlaymenu.DefeateChallenger(currentChallengeNpcIndex, challengeLeftTime, true);
                        challengeCreateLeftTime = ConstDataConfigure.ChallengerIntervalTime;
                    }
                }
                else
                {
                    runHeadTime = 0;
                }

            }
            else
            {
                if (challengeCreateLeftTime > 0)
                {
                    // The cooldown runs down only while no challenger exists, and only in track
                    // mode while the game is running.
                    challengeCreateLeftTime -= Time.deltaTime;
                }
            }
        }
        else
        {

        }
	}


    /// <summary>
    /// Runs the challenger's control each physics step: it picks a throttle, then looks at the
    /// traffic and the player ahead to choose between braking, steering into a gap or drifting
    /// toward the player.
    /// </summary>
    private void FixedUpdate()
    {
        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode)
        {
            if (currentChallenger != null)
            {
                if (countChallengeLeftTime)
                {

                }
                else
                {
                    // Timing starts at creation when countChallengeLeftTimeInCreate is set;
                    // otherwise it starts once the challenger comes within the camera's forward
                    // distance ahead of the player.
                    if (countChallengeLeftTimeInCreate || currentChallenger.ZPosition < gameControlCenter.playerCar.ZPosition + gameControlCenter.racerCamera.GetCurentCameraForardDistance())
                    {
                        countChallengeLeftTime = true;
                    }
                }
                challengeNpcControlVector.x = 0;
                //挑战者不要超过最大偏移量
                if (currentChallenger.ZPosition - gameControlCenter.playerCar.ZPosition > ConstDataConfigure.ChallengeNpcMaxForwardOffset * 1.5f)
                {
                    // More than 1.5 times the maximum forward offset ahead, the challenger eases
                    // to half throttle.
                    challengeNpcControlVector.y = 0.5f;
                    
                    if (currentChallenger.ZPosition > ConstDataConfigure.ChallengeNpcMaxForwardOffset * 2f + gameControlCenter.playerCar.ZPosition)
                    {
                        // The challenger is moved back so it never stays beyond twice the maximum
                        // forward offset. For example, with an offset of 30 and the player at Z
                        // 1000, a challenger at 1080 is moved to 1060.
                        currentChallenger.ZPosition = ConstDataConfigure.ChallengeNpcMaxForwardOffset * 2f + gameControlCenter.playerCar.ZPosition;
                    }
                }
                else
                {
                    // Full throttle unless far ahead, before any braking below.
                    challengeNpcControlVector.y = 1;
                }

                if (countChallengeLeftTime)
                {

                }
                else
                {
                    //如果挑战者速度比玩家还快，则开始降速
                    if (currentChallenger.currentHourSpeed > gameControlCenter.playerCar.currentHourSpeed)
                    {
                        // Until timing starts, a challenger faster than the player is held below
                        // it; for example, with the player at 150 and a range of 5, its speed is
                        // set to 140.
                        currentChallenger.currentHourSpeed = gameControlCenter.playerCar.currentHourSpeed - ConstDataConfigure.ChallengeNpcEngineMaxSpeedDownRange * 2;
                    }
                }

                

                challengerForwardTrafficNpcList.Clear();

                needToChangeLane = false;

                // This value stands for no blocker found, and it is replaced by the nearest
                // positive gap ahead.
                minDistance = 1000;

                // The look-ahead distance depends on the challenger's current speed.
                currentDetectionDistance = ConstDataConfigure.ChallengeNpcDetectionDistanceRange(currentChallenger.currentHourSpeed);

                for (int index = 0; index < currentTrafficNpcList.Count; index++)
                {
                    // This is the Z gap from the challenger's (0, 1) point to the traffic car's
                    // (0, -1) point; it is negative when the car is alongside or behind.
                    tempZOffset = currentTrafficNpcList[index].GetLocationPropertyAccessor(0, -1).ZPosition - currentChallenger.GetLocationPropertyAccessor(0, 1).ZPosition;
                    // The window reaches back by both lengths, so cars beside the challenger also
                    // enter the forward list and count as occupied space.
                    if (tempZOffset > (-currentTrafficNpcList[index].npcLength - currentChallenger.npcLength) && tempZOffset < currentDetectionDistance)
                    {
                        // A car blocks only when it is strictly ahead and overlaps laterally, with
                        // a margin of twice ChallengeXBoundSpaceMinInterval.
                        if (Mathf.Abs(currentTrafficNpcList[index].transform.position.x - currentChallenger.transform.position.x) <
                            currentTrafficNpcList[index].npcWidth * 0.5f + currentChallenger.npcWidth * 0.5f + ConstDataConfigure.ChallengeXBoundSpaceMinInterval * 2 &&
                            tempZOffset > 0)
                        {
                            if (minDistance > tempZOffset && tempZOffset > 0)
                            {
                                minDistance = tempZOffset;
                            }
                           
                            needToChangeLane = true;
                        }

                        // Every car in the window is added, blocking or not, because XSpaceCull
                        // treats all of them as occupied x intervals.
                        challengerForwardTrafficNpcList.Add(currentTrafficNpcList[index]);
                    }
                }

                // The player gets the same test, but the window reaches further back by
                // ChallengeNpcDetectionBackwardDistance and its forward bound is the fixed
                // detection distance, not the speed-based one.
                tempZOffset = gameControlCenter.playerCar.GetLocationPropertyAccessor(0, -1).ZPosition - currentChallenger.GetLocationPropertyAccessor(0, 1).ZPosition;
                if (tempZOffset > (-gameControlCenter.playerCar.length - currentChallenger.npcLength - ConstDataConfigure.ChallengeNpcDetectionBackwardDistance) && tempZOffset < ConstDataConfigure.ChallengeNpcDetectionDistance)
                {
                    if (Mathf.Abs(gameControlCenter.playerCar.transform.position.x - currentChallenger.transform.position.x) <
                        gameControlCenter.playerCar.width * 0.5f + currentChallenger.npcWidth * 0.5f + ConstDataConfigure.ChallengeXBoundSpaceMinInterval * 2 && tempZOffset > 0)
                    {
                        if (minDistance > tempZOffset && tempZOffset > 0)
                        {
                            minDistance = tempZOffset;
                        }
                        
                        needToChangeLane = true;
                        // A blocking player sets playerForward, which skips the braking below, so
                        // the challenger only steers around the player.
                        playerForward = true;
                        playerInSide = false;
                    }
                    else if (tempZOffset < 0 && !needToChangeLane)
                    {
                        // A player who is alongside or behind, with no traffic blocking, sets
                        // playerInSide, which turns on the drift toward the player's x.
                        playerForward = false;
                        playerInSide = true;
                    }
                    else
                    {
                        playerForward = false;
                        playerInSide = false;
                    }
                }
                else
                {
                    playerForward = false;
                    playerInSide = false;
                }

                //如果挑战赛的npc前方有人，则需要进行换到
                if (needToChangeLane)
                {
                    //如果是前方有车是玩家，则不进行减速处理
                    if (!playerForward)
                    {
                        //挑战赛npc启动减速
                        if (minDistance < ConstDataConfigure.ChallengeNpcDetectionDistance * 0.5f)
                        {
                            //如果交通车距离空间在此范围内，则启动减速
                            challengeNpcControlVector.y = -(ConstDataConfigure.ChallengeNpcDetectionDistance * 0.5f - minDistance) * 2 / (ConstDataConfigure.ChallengeNpcDetectionDistance * 0.5f);

                        }
                        else
                        {
                            // Above half the detection distance the challenger coasts at zero
                            // throttle. Inside it, throttle falls linearly from 0 to -2 at
                            // contact; for example, with a distance of 40, a gap of 15 gives
                            // -(20-15)*2/20 = -0.5.
                            challengeNpcControlVector.y = 0;
                        }
                    }
                    
                    //启动换道
                    challengeNpcControlVector.x = XSpaceCull(playerForward, playerInSide);




                }
                else
                {
                    
                    // Without a blocker, the challenger steers toward the player's x only while
                    // the player is beside or behind it and the game is running.
                    if (this.playerInSide && this.gameControlCenter.currentGameState == GameState.Runing)
                    {
                        //如果挑战者的x坐标位置在玩家之前
                        if (this.currentChallenger.transform.position.x > this.gameControlCenter.playerCar.transform.position.x + ConstDataConfigure.ChallengeNpcDetectionPlayerBackwardXOffset)
                        {
                            // A fixed magnitude is used in the direction of the player, and
                            // ChangeLaneDecide can cancel it when traffic is too close on that
                            // side.
                            challengeNpcControlVector.x = -1 * ConstDataConfigure.ChallengeNpcDetectionBackwardObstructValue;
                            challengeNpcControlVector.x = this.ChangeLaneDecide(challengeNpcControlVector.x, true);
                        }
                        else if (this.currentChallenger.transform.position.x < this.gameControlCenter.playerCar.transform.position.x - ConstDataConfigure.ChallengeNpcDetectionPlayerBackwardXOffset)
                        {
                            challengeNpcControlVector.x = 1 * ConstDataConfigure.ChallengeNpcDetectionBackwardObstructValue;
                            challengeNpcControlVector.x = this.ChangeLaneDecide(challengeNpcControlVector.x, true);
                        }
                        else
                        {
                            // Within the x dead zone on either side of the player, the challenger
                            // does not steer.
                            challengeNpcControlVector.x = 0;

                        }
                    }
                    else
                    {
                        challengeNpcControlVector.x = 0;
                    }

                }

                // The y value is the throttle and the x value is the steering.
                currentChallenger.accelerationDir = challengeNpcControlVector.y;

                currentChallenger.ctrlDir = challengeNpcControlVector.x;


                // The challenger's x is kept inside its own roadSpaceLimit, with x as the minimum
                // and y as the maximum.
                currentChallenger.XPosition = Mathf.Clamp(currentChallenger.transform.position.x, currentChallenger.roadSpaceLimit.x,
                    currentChallenger.roadSpaceLimit.y);

            }
        }
    }

    /// <summary>
    /// Returns a steering value for the challenger from -1 to 1. It subtracts the x intervals of
    /// the cars in challengerForwardTrafficNpcList from the road width, drops gaps that are too
    /// narrow, and aims at the nearest remaining gap edge, or at the centre of the widest gap if no
    /// edge fits.
    /// </summary>
    public float XSpaceCull(bool dealPlayerFlag, bool playerInsideFlag)
    {
       

        // Each car in the forward list contributes one occupied x interval from BusyXSpace.
        busySpaceXPositionVectorList.Clear();
        for (int i = 0; i < challengerForwardTrafficNpcList.Count; i++)
        {
            busySpaceXPositionVectorList.Add(challengerForwardTrafficNpcList[i].BusyXSpace());
        }

        if (dealPlayerFlag)
        {
            
        }
        freeSpaceXPositionVectorList.Clear();
        // The free list starts as the whole road, from -RoadOffsetLimit to +RoadOffsetLimit.
        tempSpaceXPositionVector.x = -ConstDataConfigure.RoadOffsetLimit;
        tempSpaceXPositionVector.y = ConstDataConfigure.RoadOffsetLimit;
        freeSpaceXPositionVectorList.Add(tempSpaceXPositionVector);

        for (int i = 0; i < busySpaceXPositionVectorList.Count; i++)
        {
            tempSpaceXPositionVector = busySpaceXPositionVectorList[i];
            // Occupied edges are pulled inward by RoadLimitMoveOffset from each road limit. For
            // example, with a limit of 10 and an offset of 0.5, an interval of -12 to -8 becomes
            // -9.5 to -8, so a sliver stays free at the edge.
            if (tempSpaceXPositionVector.x < -ConstDataConfigure.RoadOffsetLimit + ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempSpaceXPositionVector.x = -ConstDataConfigure.RoadOffsetLimit + ConstDataConfigure.RoadLimitMoveOffset;

                busySpaceXPositionVectorList[i] = tempSpaceXPositionVector;
            }
            if (tempSpaceXPositionVector.y > ConstDataConfigure.RoadOffsetLimit - ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempSpaceXPositionVector.y = ConstDataConfigure.RoadOffsetLimit - ConstDataConfigure.RoadLimitMoveOffset;

                busySpaceXPositionVectorList[i] = tempSpaceXPositionVector;
            }
            //比较traffic的x左右边界
            minXIndex = freeSpaceXPositionVectorList.Count;
            maxYIndex = freeSpaceXPositionVectorList.Count;
            
            // minXIndex ends at the last free interval whose left edge is at or left of the
            // occupied left edge, and maxYIndex at the first one whose right edge reaches the
            // occupied right edge. This relies on the free list being sorted and non-overlapping.
            for (int j = 0; j < freeSpaceXPositionVectorList.Count; j++)
            {
                if (freeSpaceXPositionVectorList[j].x <= busySpaceXPositionVectorList[i].x)
                {
                    minXIndex = j;
                }

                if (maxYIndex == freeSpaceXPositionVectorList.Count)
                {
                    if (freeSpaceXPositionVectorList[j].y >= busySpaceXPositionVectorList[i].y)
                    {
                        maxYIndex = j;
                    }
                }
            }
           
            // When no match is found, the occupied interval is stretched to the first or last free
            // edge and the index is set to that end, so the split or trim below stays inside the
            // list.
            if (minXIndex == freeSpaceXPositionVectorList.Count || maxYIndex == freeSpaceXPositionVectorList.Count)
            {
                tempSpaceXPositionVector = busySpaceXPositionVectorList[i];
                if (minXIndex == freeSpaceXPositionVectorList.Count)
                {
                    minXIndex = 0;
                    tempSpaceXPositionVector.x = freeSpaceXPositionVectorList[0].x;
                }

                if (maxYIndex == freeSpaceXPositionVectorList.Count)
                {
                    tempSpaceXPositionVector.y = freeSpaceXPositionVectorList[maxYIndex - 1].y;
                    maxYIndex -= 1;
                }
                busySpaceXPositionVectorList[i] = tempSpaceXPositionVector;
            }
            //如果traffic的左右边界大体位于同一个区域
            if (minXIndex == maxYIndex)
            {
                // One free interval is split around the occupied one. For example, a free interval
                // of -10 to 10 with an occupied -2 to 2 becomes -10 to -2 and 2 to 10; an occupied
                // interval at the edge can leave a zero-width piece that the width filter removes
                // later.
                tempSpaceXPositionVector.x = busySpaceXPositionVectorList[i].y;
                tempSpaceXPositionVector.y = freeSpaceXPositionVectorList[minXIndex].y;

                freeSpaceXPositionVectorList.Insert(minXIndex + 1, tempSpaceXPositionVector);


                tempSpaceXPositionVector.x = freeSpaceXPositionVectorList[minXIndex].x;
                tempSpaceXPositionVector.y = busySpaceXPositionVectorList[i].x;

                freeSpaceXPositionVectorList[minXIndex] = tempSpaceXPositionVector;
                
            }
            else if (minXIndex < maxYIndex)
            {
                
                // Free intervals lying fully between the two matched ones are covered by the car,
                // so they are removed, and maxYIndex is decreased to follow the shift.
                while (minXIndex + 1 < maxYIndex)
                {
                    freeSpaceXPositionVectorList.RemoveAt(minXIndex + 1);
                    maxYIndex--;
                }
                // The left interval is cut back to the car's left edge only if it extends past
                // that edge.
                if (freeSpaceXPositionVectorList[minXIndex].y > busySpaceXPositionVectorList[i].x)
                {
                    tempSpaceXPositionVector.x = freeSpaceXPositionVectorList[minXIndex].x;
                    tempSpaceXPositionVector.y = busySpaceXPositionVectorList[i].x;
                    freeSpaceXPositionVectorList[minXIndex] = tempSpaceXPositionVector;
                }
                else
                {
                }

                // The right interval is moved to start at the car's right edge only if it begins
                // before that edge.
                if (freeSpaceXPositionVectorList[maxYIndex].x < busySpaceXPositionVectorList[i].y)
                {
                    tempSpaceXPositionVector.x = busySpaceXPositionVectorList[i].y;
                    tempSpaceXPositionVector.y = freeSpaceXPositionVectorList[maxYIndex].y;
                    freeSpaceXPositionVectorList[maxYIndex] = tempSpaceXPositionVector;
                }
                else
                {
                }
            }
        }


        //选择最靠近挑战者的x区域的位置作为挑战者应该所处的位置依据

        

        maxSpaceXPositionVector.Set(0, 0, 0);
        // The selection is reset on each call; closedIndex -1 means no gap edge was chosen.
        closedIndex = -1;
        minDistance = float.MaxValue;
        currentDistance = 0;
        tempDirection = 0;
        // The loop runs backward so that RemoveAt leaves the unvisited lower indices in place.
        for (int i = freeSpaceXPositionVectorList.Count - 1; i >= 0; i--)
        {
            tempSpaceXPositionVector = freeSpaceXPositionVectorList[i];
            currentDistance = (tempSpaceXPositionVector.y - tempSpaceXPositionVector.x);
            //搜索最大的空间
            if (maxSpaceXPositionVector.y - maxSpaceXPositionVector.x < currentDistance)
            {
                // The widest interval is tracked before the width filter, so it can still be one
                // of the gaps that get removed.
                maxSpaceXPositionVector = tempSpaceXPositionVector;
            }

            //开向空间必须比挑战者的宽度还要宽
            if (currentDistance <= this.currentChallenger.npcWidth + ConstDataConfigure.RoadLimitMoveOffset)
            {
                // A gap must be wider than the challenger plus RoadLimitMoveOffset to be used; for
                // example, with a width of 2 and an offset of 0.5, a gap of 2.4 is removed.
                freeSpaceXPositionVectorList.RemoveAt(i);
                //从离挑战者最近的位置索引中减去1，避免导致换道方向出错
                if (closedIndex != -1)
                {
                    closedIndex--;
                }
            }
            else
            {
                // This is the distance from the challenger's left side to the gap's left edge. For
                // example, with x 0 and width 2, a gap starting at 1.5 gives 2.5 and a direction
                // of +1.25 widths to the right.
                currentDistance = tempSpaceXPositionVector.x - (this.currentChallenger.transform.position.x - this.currentChallenger.npcWidth * 0.5f);
                // The value -0.5 allows a gap edge slightly left of the challenger's side; when
                // the challenger already sits inside a gap, both tests fail for that gap.
                if (currentDistance > -0.5f && Mathf.Abs(currentDistance) < minDistance)
                {
                    minDistance = Mathf.Abs(currentDistance);
                    closedIndex = i;
                    tempDirection = Mathf.Abs(currentDistance) / this.currentChallenger.npcWidth;
                }
                // This mirrors the left test for gaps on the left; a gap ending at -3 gives 1-(-3)
                // = 4 and a direction of -2 widths.
                currentDistance = this.currentChallenger.transform.position.x + this.currentChallenger.npcWidth * 0.5f - tempSpaceXPositionVector.y;
                if (currentDistance > -0.5f && Mathf.Abs(currentDistance) < minDistance)
                {
                    minDistance = Mathf.Abs(currentDistance);
                    closedIndex = i;
                    tempDirection = -(Mathf.Abs(currentDistance) / this.currentChallenger.npcWidth);
                }
            }
        }
        //如果没有可行区域，则尽量往最宽敞的地方开
        if (closedIndex == -1)
        {
            // With no gap edge in reach, the challenger steers toward the centre of the widest
            // interval, measured in challenger widths, unless it is already within
            // RoadLimitMoveOffset of that centre.
            tempDirection = 0;
            currentDistance = (maxSpaceXPositionVector.x + maxSpaceXPositionVector.y) * 0.5f - this.currentChallenger.transform.position.x;
            if (currentDistance > ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempDirection = (currentDistance) / this.currentChallenger.npcWidth;
            }
            else if (currentDistance < -ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempDirection = (currentDistance) / this.currentChallenger.npcWidth;
            }
        }
        else
        {
            maxSpaceXPositionVector = freeSpaceXPositionVectorList[closedIndex];
            // A steer toward a reachable gap can still be cancelled by ChangeLaneDecide when
            // traffic is close on that side.
            tempDirection = this.ChangeLaneDecide(tempDirection);
        }

        // Non-zero values are held to between RoadLimitMoveOffset and 1 in magnitude; for example,
        // with an offset of 0.3, 0.1 becomes 0.3, 1.25 becomes 1 and 0.0005 becomes 0.
        if (tempDirection > 0.001f)
        {
            if (tempDirection < ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempDirection = ConstDataConfigure.RoadLimitMoveOffset;
            }
            else if (tempDirection > 1)
            {
                tempDirection = 1;
            }
        }
        else if (tempDirection < -0.001f)
        {
            if (tempDirection > -ConstDataConfigure.RoadLimitMoveOffset)
            {
                tempDirection = -ConstDataConfigure.RoadLimitMoveOffset;
            }
            else if (tempDirection < -1)
            {
                tempDirection = -1;
            }
        }
        else
        {
            tempDirection = 0;
        }



        return tempDirection;
    }

    /// <summary>
    /// Returns ctrlDir unchanged or 0. It gives 0 when a steer of at least 0.25 in magnitude would
    /// cut toward a nearby forward car while the challenger is already outside lane centre 3 on
    /// that side, or, in player mode, when a forward car shares the player's x.
    /// </summary>
    public float ChangeLaneDecide(float ctrlDir, bool playerInSideFlag = false)
    {
        
        float additionOffset = 0;
        if (playerInSideFlag)
        {
            // In player mode the side check reaches wider by the extra offset, and the steer is
            // dropped at once if any forward car overlaps the player laterally.
            additionOffset = ConstDataConfigure.ChallengeNpcDetectionPlayerBackwardAdditionOffset;
            for (int i = 0; i < challengerForwardTrafficNpcList.Count; i++)
            {
                if (Mathf.Abs(gameControlCenter.playerCar.transform.position.x - challengerForwardTrafficNpcList[i].transform.position.x)
                    < gameControlCenter.playerCar.width * 0.5f + challengerForwardTrafficNpcList[i].npcWidth * 0.5f)
                {
                    ctrlDir = 0;
                    return ctrlDir;
                }
            }
        }
        // Steers smaller than 0.25 in magnitude skip both side checks and are returned as they
        // are.
        if (ctrlDir >= 0.25f)
        {
            for (int i = 0; i < this.challengerForwardTrafficNpcList.Count; i++)
            {
                if (this.challengerForwardTrafficNpcList[i].transform.position.x > this.currentChallenger.transform.position.x)
                {
                    // A car to the right counts as close when it lies within half its width plus
                    // 1.5 challenger widths, plus the extra offset.
                    if (this.challengerForwardTrafficNpcList[i].transform.position.x < this.currentChallenger.transform.position.x + 
                        this.challengerForwardTrafficNpcList[i].npcWidth * 0.5f + this.currentChallenger.npcWidth * 1.5f + additionOffset)
                    {
                        // The right steer is cancelled only when the challenger is already past
                        // lane centre 3.
                        if (this.currentChallenger.transform.position.x > ConstDataConfigure.GetRoadLaneCenterXOffset(3))
                        {
                            ctrlDir = 0;
                            Debug.Log("Right disable " + Time.time);

                        }

                       
                    }
                }

            }
        }
        else if (ctrlDir <= -0.25f)
        {
            for (int i = 0; i < this.challengerForwardTrafficNpcList.Count; i++)
            {
                if (this.challengerForwardTrafficNpcList[i].transform.position.x < this.currentChallenger.transform.position.x)
                {
                    if (this.challengerForwardTrafficNpcList[i].transform.position.x > this.currentChallenger.transform.position.x -
                        this.challengerForwardTrafficNpcList[i].npcWidth * 0.5f - this.currentChallenger.npcWidth * 1.5f - additionOffset)
                    {
                        // This mirrors the right check for the left side, using lane centre -3.
                        if (this.currentChallenger.transform.position.x < ConstDataConfigure.GetRoadLaneCenterXOffset(-3))
                        {
                            ctrlDir = 0;
                            Debug.Log("Left disable " + Time.time);

                        }
                        
                    }
                }

            }
        }
        return ctrlDir;
    }
    //create at which npcMaker
    public TrafficNpc CreateTrafficNpc(NpcMaker targetNpcMaker)
    {
        // Returns null when the list is at currentMaxCount or the probability roll fails;
        // otherwise it spawns, sets up and registers one traffic car at the maker.
        TrafficNpc tempTrafficNpc = null;
        // The cap checked here is the speed-scaled currentMaxCount, not trafficNpcMaxCount.
        if (currentTrafficNpcList.Count < currentMaxCount)
        {
            float randomValue = UnityEngine.Random.Range(0f, 1f);
            if (randomValue < npcMakerProbability)
            {
                int prefabIndex = 0;
                if (!testNpcPrefab)
                {
                    // The pool is refilled from all prefabs, and every prefab whose two-character
                    // prefix already has live cars is removed from it.
                    npcCanUsePrefabList.Clear();
                    npcCanUsePrefabList.AddRange(npcPrefabList);

                    int prefabCount = npcCanUsePrefabList.Count;

                    for (int i = prefabCount-1; i >= 0; i--)
                    {
                        if (NpcPrefabBeenUsed(npcCanUsePrefabList[i].name))
                        {
                            npcCanUsePrefabList.RemoveAt(i);
                        }
                    }

                    prefabCount = npcCanUsePrefabList.Count;

                    // If every prefix is in use, the full list is used again, so a prefix can be
                    // repeated.
                    if (prefabCount < 1)
                    {
                        npcCanUsePrefabList.Clear();
                        npcCanUsePrefabList.AddRange(npcPrefabList);
                    }
                    prefabCount = npcCanUsePrefabList.Count;
                    // Random.Range with ints excludes the maximum, and count*100 is a multiple of
                    // count, so each index is equally likely; for example, with a count of 3, 300
                    // values give 100 per index.
                    prefabIndex = UnityEngine.Random.Range(0, prefabCount * 100) % prefabCount;

                    // The count is raised before spawning, and Update lowers it again when the car
                    // is removed.
                    IncreaseDictionaryValue(npcCanUsePrefabList[prefabIndex].name);
                    // The car appears a quarter of the maker's Z scale ahead of the maker, with
                    // the maker's rotation.
                    tempTrafficNpc = ((GameObject)Instantiate(npcCanUsePrefabList[prefabIndex], targetNpcMaker.transform.position + Vector3.forward * targetNpcMaker.transform.localScale.z * 0.25f, targetNpcMaker.transform.rotation)).GetComponent<TrafficNpc>();
                }
                else
                {
                    // Test mode uses the chosen index directly and does not touch
                    // usedNpcDictionary.
                    prefabIndex = testNpcPrefabIndex;
                    tempTrafficNpc = ((GameObject)Instantiate(npcPrefabList[prefabIndex], targetNpcMaker.transform.position + Vector3.forward * targetNpcMaker.transform.localScale.z * 0.25f, targetNpcMaker.transform.rotation)).GetComponent<TrafficNpc>();

                }

                tempTrafficNpc.racerTransform = gameControlCenter.playerCar.transform;

                tempTrafficNpc.direction = targetNpcMaker.direction;

                tempTrafficNpc.changeLaneSpeed = changeLaneSpeed;

                tempTrafficNpc.laneIndex = targetNpcMaker.laneIndex;
                if (sceneDirectionLight != null)
                {
                    tempTrafficNpc.SetShadowPosition(this.shadowOffsetFlag.x, this.shadowOffsetFlag.z);
                }

                // The lights are on for every time type except Day.
                if (this.gameControlCenter.dataConfigure.currentTimeType == TimeType.Day)
                {
                    tempTrafficNpc.ToggleLights(false);
                }
                else
                {
                    tempTrafficNpc.ToggleLights(true);
                }

                //设置速度范围
                int tempMaxSpeed = 0;
                int tempNpcSpeed = 0;

                if (tempTrafficNpc.direction > 0)
                {
                    // A forward car gets a whole-number speed below the lower of the player speed
                    // and the traffic maximum. For example, with a player at 120, a maximum of
                    // 100, a minimum of 30 and a range of 20, the draw is Range(80, 100), which
                    // gives 80 to 99.
                    tempMaxSpeed = Mathf.Min((int)gameControlCenter.playerCar.currentHourSpeed, (int)ConstDataConfigure.TrafficNpcMaxHourSpeed);
                    tempNpcSpeed = UnityEngine.Random.Range((int)Mathf.Max(ConstDataConfigure.TrafficNpcMinHourSpeed + 2, tempMaxSpeed - ConstDataConfigure.TrafficNpcRamdomHourSpeedRange),
                        tempMaxSpeed);
                    
                }
                else
                {
                    // An oncoming car uses half of that limit. With the same numbers the upper
                    // bound is 50, the lower bound is max(16, 40) = 40, and the speed is 40 to 49.
                    tempMaxSpeed = (int)(Mathf.Min((int)gameControlCenter.playerCar.currentHourSpeed, (int)ConstDataConfigure.TrafficNpcMaxHourSpeed) * 0.5f);
                    tempNpcSpeed = UnityEngine.Random.Range((int)Mathf.Max(ConstDataConfigure.TrafficNpcMinHourSpeed * 0.5f + 1, tempMaxSpeed - ConstDataConfigure.TrafficNpcRamdomHourSpeedRange * 0.5f),
                        tempMaxSpeed);

                }
                // The per-hour speed is turned into a per-second speed with the shared conversion
                // constant.
                tempTrafficNpc.currentSpeed = tempNpcSpeed / ConstDataConfigure.SecondSpeed2HourSpeed;
                tempTrafficNpc.transform.parent = npcAndNpcMakerParent;

                randomValue = UnityEngine.Random.Range(0f, 1f);
                if (randomValue < trafficNpcChangeLaneProbability)
                {
                    tempTrafficNpc.enableChangeLaneAction = true;
                    // The trigger distance ahead of the player is the base offset plus a random
                    // amount within plus or minus the configured range.
                    tempTrafficNpc.changeLaneActionOffset = ConstDataConfigure.TrafficNpcChangeLaneForwardOffset + UnityEngine.Random.Range(-ConstDataConfigure.TrafficNpcChangeLaneForwardOffsetRange, ConstDataConfigure.TrafficNpcChangeLaneForwardOffsetRange);
                }


                // Only cars added here are moved, culled and counted by Update.
                currentTrafficNpcList.Add(tempTrafficNpc);
            }
            else
            {
                
            }
        }
        else
        {
            
        }

        return tempTrafficNpc;
    }
    //create at which npcMaker
    public ChallengeNpc CreateChallengeNpc(int index, NpcMaker targetNpcMaker)
    {
        // Returns null when the level has no challenger entry for the index; otherwise it spawns,
        // sets up and announces the challenger and resets the challenge timer.
        ChallengeNpc tempChallengeNpc = null;

        // dataList1 holds 1-based challenger numbers; the result is clamped into the prefab list.
        // Past the last challenger there is none to make.
        if (index >= gameControlCenter.levelData.dataList1.Count) return null;
        int npcIndex = gameControlCenter.levelData.dataList1[index] - 1;
        // For example, with 4 prefabs, an entry of 7 gives index 6, which is clamped to 3, and an
        // entry of 0 gives -1, which is clamped to 0.
        npcIndex = Mathf.Clamp(npcIndex, 0, challengeNpcPrefabList.Count - 1);

         
        // The && binds first, so the placement ahead of the player is used for the first
        // challenger when ChallengerInitInFirstTime is set, or whenever no maker is given.
        if (ConstDataConfigure.ChallengerInitInFirstTime && index == 0 || targetNpcMaker == null)
        {
            // The challenger is placed a fixed distance ahead of the player, with a random
            // sideways offset from firstChallengeRoadOffsetRange, and keeps its prefab speed.
            float randomRoadOffset = UnityEngine.Random.RandomRange(firstChallengeRoadOffsetRange.x, firstChallengeRoadOffsetRange.y);
            //正常生成车辆
            Vector3 tempPosition = gameControlCenter.playerCar.transform.position + Vector3.forward * firstChallengeDistance + Vector3.right * randomRoadOffset;
            tempChallengeNpc = (ChallengeNpc)Instantiate(challengeNpcPrefabList[npcIndex], tempPosition, Quaternion.identity);

        }
        else
        {
            // A maker-placed challenger gets a speed between TrafficNpcMinHourSpeed + 2, or the
            // player speed minus the random range if that is higher, and the player speed itself.
            tempChallengeNpc = (ChallengeNpc)Instantiate(challengeNpcPrefabList[npcIndex], targetNpcMaker.transform.position, targetNpcMaker.transform.rotation);
            float tempMaxSpeed = 0;
            float tempNpcSpeed = 0;
            
            tempMaxSpeed = gameControlCenter.playerCar.currentHourSpeed;
            // The float version of Random.Range includes both ends, so the challenger can start at
            // exactly the player's speed.
            tempNpcSpeed = UnityEngine.Random.Range(
                Mathf.Max(ConstDataConfigure.TrafficNpcMinHourSpeed + 2, tempMaxSpeed - ConstDataConfigure.TrafficNpcRamdomHourSpeedRange),
                tempMaxSpeed);
            tempChallengeNpc.currentHourSpeed = tempNpcSpeed;
        }

        
        tempChallengeNpc.Init(npcIndex, gameControlCenter.playerCar.transform);

        // Each new challenger restarts the countdown from the level's full time.
        challengeLeftTime = gameControlCenter.levelData.Time;

        // The performance share comes from the level entry's position, not from the clamped prefab
        // index.
        tempChallengeNpc.performance.speedPerformancePercent= gameControlCenter.GetChallengePerformencePercent(index);

        // Whether the new timer counts immediately comes from configuration; FixedUpdate can
        // switch it on later.
        countChallengeLeftTime = ConstDataConfigure.CountChallengeTimeInFirstTime;
        gameControlCenter.gamePlaymenu.challengeNpcArrowControl.SetNewChallenger(tempChallengeNpc, ConstDataConfigure.GetChallengeName(npcIndex));
        return tempChallengeNpc;
    }

    public void EndChallenge(ChallengeNpc preChallenger)
    {
        // The challenger object is left in the scene; only its defeated flag is set, and the
        // factory stops steering it because the reference is cleared.
        preChallenger.isDefeated = true;
        currentChallenger = null;
    }

    /// <summary>
    /// Returns 0 whatever challenger is passed in.
    /// </summary>
    public int controlDir(ChallengeNpc challenger)
    {
        return 0;
    }

    /// <summary>
    /// A prefab counts as used when at least one live car with the same first two name characters
    /// is counted.
    /// </summary>
    public bool NpcPrefabBeenUsed (string  prefabName)
    {
        // Names shorter than two characters make Substring throw, so every prefab name needs at
        // least two characters.
        string keyString = prefabName.Substring(0, 2);
        if (usedNpcDictionary.ContainsKey(keyString))
        {
            if (usedNpcDictionary[keyString] > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Instance names made by Instantiate keep the prefab name as a prefix, so the key raised here
    /// at spawn is the same key that Update lowers on removal.
    /// </summary>
    public void IncreaseDictionaryValue(string prefabName)
    {
        string keyString = prefabName.Substring(0, 2);

        if (usedNpcDictionary.ContainsKey(keyString))
        {
            usedNpcDictionary[keyString]+=1;
        }
        else
        {
            usedNpcDictionary.Add(keyString, 1);
        }
    }

    /// <summary>
    /// Called by Update for each removed car; the count can go below zero, and NpcPrefabBeenUsed
    /// treats that as unused.
    /// </summary>
    public void DecreaseDictionaryValue(string prefabName)
    {
        string keyString = prefabName.Substring(0, 2);
        
        if (usedNpcDictionary.ContainsKey(keyString))
        {
            usedNpcDictionary[keyString] -= 1;
        }
        else
        {
            // A key not yet present is added at 0 rather than -1.
            usedNpcDictionary.Add(keyString, 0);
        }
    }
}
