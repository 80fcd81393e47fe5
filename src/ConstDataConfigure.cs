/*
 * Supplies the game's fixed tuning values and a handful of helpers as static members: unit
 * factors, lane geometry, traffic NPC spawning, raycast and collision parameters, challenge
 * tables, scores, gear lookup, sound falloff, time formatting and racer setup. Most values are
 * literals returned from read-only properties. Several are derived from other members, such as
 * RoadOffsetLimit from LaneWidth or the challenge detection range from the engine's top speed, so
 * changing a base value also moves its dependents. The table getters clamp their index, so an
 * out-of-range index returns the first or last entry. InitRacingRacer is the only member that
 * creates or changes scene objects.
 */
using UnityEngine;
using System.Collections.Generic;
public class ConstDataConfigure
{

    #region base 

    /// <summary>
    /// Multiplying a speed in metres per second by 3.6 gives kilometres per hour, so 10 becomes 36;
    /// dividing by it converts back.
    /// </summary>
    public static float SecondSpeed2HourSpeed
    {
        get
        {
            return 3.6f;
        }
    }

    /// <summary>
    /// Multiplying metres by 0.001 gives kilometres, so 4000 becomes 4.
    /// </summary>
    public static float Meter2KiloMeter
    {
        get
        {
            return 0.001f;
        }
    }

    /// <summary>
    /// Derived from LaneWidth each time it is read: 3.75 * 2 - 1 = 6.5, so changing the lane width
    /// moves this limit too.
    /// </summary>
    public static float RoadOffsetLimit
    {
        get
        {
            return (LaneWidth * 2 - 1);
        }
    }

    //行走超过边便的后退距离
    public static float RoadLimitMoveOffset
    {
        get
        {
            return 0.05f;
        }
    }
    #endregion

    #region Lane
    public const float ChallengeAboveMinTime = 1;
    /// <summary>
    /// 挑战赛NPC时间区间，在此区间内随机生成时间
    /// </summary>
    public const float ChallengerIntervalTime = 6;

    /// <summary>
    /// Unsigned offsets for indices 0 to 3. GetRoadLaneCenterXOffset negates them for negative
    /// indices, so the seven indices from -3 to 3 share these four values. The gaps between them
    /// are uneven: 1.75, 1.55 and 1.7.
    /// </summary>
    private static float[] RoadLaneCenterXOffsets = new float[] { 0f, 1.75f, 3.3f, 5f };

    public static float LaneWidth
    {
        get
        {
            return 3.75f;
        }
    }

    public static float LanePositionErrorRange
    {
        get
        {
            return 0.1f;
        }
    }

    public static float GetRoadLaneCenterXOffset(int index)
    {
        // Clamping to -3..3 keeps the absolute value inside the four-entry table. Positive indices
        // read the table directly; all others read it by absolute value and negate. So 2 gives
        // 3.3, -2 gives -3.3, 0 gives -0 (which equals 0), and 9 is clamped to 3 and gives 5.
        index = Mathf.Clamp(index, -3, 3);
        if (index > 0)
        {
            return RoadLaneCenterXOffsets[index];
        }
        else
        {
            return -RoadLaneCenterXOffsets[Mathf.Abs(index)];
        }
    }

    public static float XLanePosition(int index)
    {
        index = Mathf.Clamp(index, -3, 3);
        // Unlike the table above, positions here step evenly by half a lane width, 1.875. Index 2
        // gives 3.75, index -3 gives -5.625, and index 7 is clamped to 3 and gives 5.625.
        return (LaneWidth * 0.5f) * index;
    }

    #endregion

    #region usefull

    public static string CarMakerTrigger
    {
        get
        {
            return "CarMakerTrigger";
        }
    }

    public static float MaxViewDistance
    {
        get
        {
            return 150;
        }
    }

    //移除Z身后的距离
    public static float RoadDisableOffset
    {
        get
        {
            return 5f;
        }
    }

    //前方距离出现Z值的距离
    public static float RoadEnableOffset
    {
        get
        {
            return 210f;
        }
    }

    //主角身后的移除前方mesh的距离
    public static float TrafficNpcBehindDisableOffset
    {
        get
        {
            return 30f;
        }
    }

    //主角前方的移除后方mesh的距离
    public static float TrafficNpcForwardDisableOffset
    {
        get
        {
            // Computed from two other properties: 30 + 150 = 180, so raising MaxViewDistance or
            // TrafficNpcBehindDisableOffset also raises this value.
            return TrafficNpcBehindDisableOffset + MaxViewDistance;
        }
    }

    //NPC阻力
    public static float TrafficNpcRigidbodyDrag
    {
        get
        {
            return 10;
        }
    }

    //NPC角度阻力
    public static float TrafficNpcRigidbodyAngleDrag
    {
        get
        {
            // A quarter of the linear drag, 10 / 4 = 2.5, so it follows any change to
            // TrafficNpcRigidbodyDrag.
            return TrafficNpcRigidbodyDrag / 4f;
        }
    }

    //刹车Second速度
    public static float TrafficNpcBrakeSecondSpeed
    {
        get
        {
            return 20f;
        }
    }

    public static float TrafficNpcRaycastForwardDistance
    {
        get
        {
            return 8f;
        }
    }

    public static float TrafficNpcRaycastMinDistance
    {
        get
        {
            return 0.02f;
        }
    }

    public static float TrafficNpcRaycastSlantDistance
    {
        get
        {
            return 2f;
        }
    }

    public static float TrafficNpcRaycastSlantOffset
    {
        get
        {
            // Half of TrafficNpcWidth, 2 / 2 = 1. The width is read when this getter runs, so its
            // later place in the file has no effect.
            return TrafficNpcWidth / 2f;
        }
    }

    public static float TrafficNpcWidth
    {
        get
        {
            return 2f;
        }
    }

    public static float TrafficNpcRaycastSideDistance
    {
        get
        {
            return 0.65f;
        }
    }

    public static float TrafficNpcRaycastSideAngle
    {
        get
        {
            return 60f;
        }
    }

    public static float TrafficNpcRaycastSideScale
    {
        get
        {
            return 2;
        }
    }

    public static float TrafficNpcRaycastHeightOffset
    {
        get
        {
            return 0.8f;
        }
    }

    public static float TrafficNpcChangeLaneForwardOffset
    {
        get
        {
            return 60;
        }
    }

    public static float TrafficNpcChangeLaneForwardOffsetRange
    {
        get
        {
            return 15;
        }
    }


    //尾灯闪烁时间间隔
    public static float TrafficNpcLightFlashInterval
    {
        get
        {
            return 0.5f;
        }
    }

    //NPC车撞击系数
    public static float TrafficNpcHitAggressivity
    {
        get
        {
            return 0.5f;
        }
    }

    //NPC车撞击系数
    public static float TrafficNpcHitAngleVelocity(float mass, float carLength = 5)
    {
        // The result is 30000 divided by an adjusted mass, so heavier or longer cars get a smaller
        // value. Mass is first raised to at least 1000, which caps the result at 30: mass 800 with
        // length 5 gives 30000 / 1000 = 30.
        if (mass < 1000)
        {
            mass = 1000;
        }
        if (carLength > 5)
        {
            // Only lengths above 5 scale the mass, by twice the ratio to 5. Mass 1500 with length
            // 7.5 becomes 1500 * 1.5 * 2 = 4500, giving about 6.67. A length of exactly 5 keeps
            // the factor at 1, while 5.5 already multiplies by 2.2.
            mass *= (carLength / 5) * 2;
        }
        return 30000 / mass;
    }

    //减速Second速度最低值，即如果超过这个速度，碰撞后会减速
    public static float TrafficNpcHitMinDecreaseVelocity
    {
        get
        {
            return 5;
        }
    }

    public static float TrafficNpcMaxHourSpeed
    {
        get
        {
            return 140;
        }
    }

    //NPC速度随机范围，与主角车的速度相关，需要减去这个值
    public static float TrafficNpcRamdomHourSpeedRange
    {
        get
        {
            return 30;
        }
    }

    //最大存在NPC车个数
    public static int TrafficNpcMaxCountLimit
    {
        get
        {
            return 10;
        }
    }

    //变道 侧滑Second速度
    public static float ChangeLaneSecondSpeed
    {
        get
        {
            return 1;
        }
    }

    public static float TrafficNpcMinHourSpeed
    {
        get
        {
            return 20;
        }
    }

    public static float TrafficNpcAccelerationInterval
    {
        get
        {
            return 0.25f;
        }
    }

    //NPC与主角碰撞发生减速所需的最小Second速度
    public static float TrafficNpcCollisionInMinSecondSpeed
    {
        get
        {
            return 0.5f;
        }
    }

    public static float TrafficNpcCollisionInMinSecondSpeedScale
    {
        get
        {
            return 3;
        }
    }

    public static float ChallengeMaxCountIncreaseInterval
    {
        get
        {
            return 100;
        }
    }

    public static float NormalMaxCountIncreaseInterval
    {
        get
        {
            return 20;
        }
    }

    public static int NpcMakerDistanceOffset
    {
        get
        {
            return 25;
        }
    }

    //挑战模式能生成的npc车的最小个数
    public static int ChallengeTrafficNpcMinCountLimit
    {
        get
        {
            return 3;
        }
    }

    //挑战模式能生成的npc车的最大个数
    public static int ChallengeTrafficNpcMaxCountLimit
    {
        get
        {
            return 6;
        }
    }

    //挑战者变道概率
    public static float ChallengerChangeLaneErrorProbability
    {
        get
        {
            return 0.1f;
        }
    }

    public static bool CountChallengeTimeInFirstTime
    {
        get
        {
            return false;
        }
    }

    public static bool ChallengerInitInFirstTime
    {
        get
        {
            return true;
        }
    }
    #endregion

    // all challenge npc time 
    private static float[] ChallengeTime = new float[] { 
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100, 
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100
    };


    /// <summary>
    /// Holds 20 names, the same count as ChallengeTime, so GetChallengeTime and GetChallengeName
    /// read matching positions for the same index. Any index above 19 clamps to the last entry in
    /// both.
    /// </summary>
    private static string[] ChallengerName = new string[] { 
        "Rival 1",
        "Rival 2",
        "Rival 3",
        "Rival 4",
        "Rival 5",
        "Rival 6",
        "Rival 7",
        "Rival 8",
        "Rival 9",
        "Rival 10",
        "Rival 11",
        "Rival 12",
        "Rival 13",
        "Rival 14",
        "Rival 15",
        "Rival 16",
        "Rival 17",
        "Rival 18",
        "Rival 19",
        "Rival 20"
    };

    /// <summary>
    /// Holds only 10 scores, in pairs from 100 to 500. Since the getter clamps, every index from 9
    /// upward returns 500, while the name table goes up to index 19.
    /// </summary>
    private static float[] ChallengeDefeatArardScore = new float[]{
        100,
        100,
        200,
        200,
        300,
        300,
        400,
        400,
        500,
        500
    };

    public static float GetChallengeTime(int index)
    {
        // Clamping turns a negative index into 0 and anything past the end into the last entry, so
        // GetChallengeTime(25) reads index 19. Every entry is 100, so the result is the same for
        // any index.
        return ChallengeTime[Mathf.Clamp(index, 0, ChallengeTime.Length - 1)];
    }

    public static string GetChallengeName(int index)
    {
        return ChallengerName[Mathf.Clamp(index, 0, ChallengerName.Length - 1)];
    }

    // challenge event
    public static float ChallengeDefeatedDistanceOffset = 1;
    /// <summary>
    /// This and ChallengeDefeatedDistanceOffset are plain public static fields rather than getters.
    /// Any code can reassign them at run time, and every later reader sees the new value.
    /// </summary>
    public static float ChallengeDestroyDistanceOffset = 20;

    public static float GetChallengeDefeatArardScore(int index)
    {
        // Index 12 clamps to 9 and returns 500; index -1 clamps to 0 and returns 100.
        return ChallengeDefeatArardScore[Mathf.Clamp(index, 0, ChallengeDefeatArardScore.Length - 1)];
    }

    public static float TimeTrialTime
    {
        get
        {
            return 100f;
        }
    }

    public static float TimeAttackTargetDistance
    {
        get
        {
			return 4000;
        }
    }

    #region npc detecttion range with speed
    //NPC探测能力的最小值
    private static float ChallengeNpcDetectionMinDistance
    {
        get
        {
            // Reuses the forward detection distance of 20, so changing
            // ChallengeNpcDetectionDistance also moves the low end of
            // ChallengeNpcDetectionDistanceRange.
            return ChallengeNpcDetectionDistance;
        }
    }

    //NPC探测能力的最大值
    private static float ChallengeNpcDetectionMaxDistance
    {
        get
        {
            return 100;
        }
    }

    public static float ChallengeNpcDetectionDistanceRange(float hourSpeed)
    {
        // Interpolates linearly from 20 at speed 0 to 100 at the engine top speed of 450, so 225
        // gives 20 + 80 * 0.5 = 60. The speed fraction is not clamped: 675 gives 140, and a
        // negative speed gives less than 20.
        return ChallengeNpcDetectionMinDistance + (ChallengeNpcDetectionMaxDistance - ChallengeNpcDetectionMinDistance) * (hourSpeed / TrafficRacerPerformanceEngineMaxHourSpeed);
    }
    #endregion

    //探测出主角前方距离
    public static float ChallengeNpcDetectionDistance
    {
        get
        {
            return 20f;
        }
    }

    //探测出主角后方距离
    public static float ChallengeNpcDetectionBackwardDistance
    {
        get
        {
            return 30f;
        }
    }

    //探测出主角后方车子的阻力权值
    public static float ChallengeNpcDetectionBackwardObstructValue
    {
        get
        {
            return 1;
        }
    }

    //主角后方的判断范围
    public static float ChallengeNpcDetectionPlayerBackwardXOffset
    {
        get
        {
            return 0.5f;
        }
    }

    public static float ChallengeNpcDetectionPlayerBackwardAdditionOffset
    {
        get
        {
            return 0.5f;
        }
    }

    //最大Second速度减去的距离
    public static float ChallengeNpcEngineMaxSpeedDownRange
    {
        get
        {
            return 3.6f;
        }
    }

    public static float ChallengeNpcEngineAccelerationScale
    {
        get
        {
            return 3;
        }
    }

    //挑战者车的颜色
    public static Color ChallengeNpcBodyColor
    {
        get
        {
            return Color.blue;
        }
    }


    //挑战计算障碍物时左边的时间基准S
    public static float ChallengeNpcRandomSideTime
    {
        get
        {
            return 0.5f;
        }
    }

    //挑战计算障碍物时加入安全距离的范围
    public static float ChallengeXBoundSpaceMinInterval
    {
        get
        {
            return 0.1f;
        }
    }

    // 站岗车往前方跑的范围
    public static float ChallengeNpcMaxForwardOffset
    {
        get
        {
            return 60;
        }
    }

    public static float BeamDayIntensity
    {
        get
        {
            return 0.4f;
        }
    }

    public static float BeamNightIntensity
    {
        get
        {
            return 1.5f;
        }
    }

    #region Racer Param

    public static float RacerMinHourSpeed
    {
        get
        {
            return 10;
        }
    }

    public static float racerDistanceOffset
    {
        get
        {
            return 10.5f;
        }
    }

    #region 弹射效果

    //中等Second速度开始的数值
    public static float LowHourSpeedValue
    {
        get
        {
            return 60f;
        }
    }

    //高等Second速度开始的数值
    public static float HighHourSpeedValue
    {
        get
        {
            return 100;
        }
    }
    #endregion

    //最高Second速度的奖励倍数
    public static float TopSpeedHourOffset
    {
        get
        {
            return 1;
        }
    }

    #endregion

    #region TopSpeed

    private static Vector2 topSpeedCoinAeardRatioRange = new Vector2(1, 25);

    private static Vector2 topSpeedCoinAwardSpeedRange = new Vector2(180, 400);

    /// <summary>
    /// Maps speeds 180..400 linearly onto a ratio of 1..25. For example 290 km/h gives 13. Speeds
    /// below 180 give the lowest ratio 1, so 70 also gives 1. Speeds above 400 are not clamped.
    /// </summary>
    public static float TopSpeedCoinAwardRatio(float topSpeedValue)
    {
        return Mathf.Max(0,
            (topSpeedValue - topSpeedCoinAwardSpeedRange.x) / (topSpeedCoinAwardSpeedRange.y - topSpeedCoinAwardSpeedRange.x)
            ) * (topSpeedCoinAeardRatioRange.y - topSpeedCoinAeardRatioRange.x) + topSpeedCoinAeardRatioRange.x;
    }
	#endregion
	


    #region gears

    public static void GetGearSpeedInfo(List<float> gearSpeeds, float speed, ref float nextGearSpeed, ref int gearIndex)
    {
        // Needs at least one entry, since gearSpeeds[0] is read before the loop, and reads the
        // list as ascending. The result starts at the first entry with index 0. It advances one
        // gear for each threshold the speed reaches, stopping at the first threshold not reached
        // or at the last entry.
        nextGearSpeed = gearSpeeds[0]; gearIndex = 0;
        for (int i = 0; i < gearSpeeds.Count; i++)
        {
            // Example with thresholds 0, 60, 120, 180. Speed 90 passes 0 and 60, fails 120, and
            // returns 120 with index 2. Speed 200 advances through index 2; at index 3 the
            // last-entry check stops the loop, returning 180 with index 3. So the index never
            // exceeds Count - 1.
            if (speed >= gearSpeeds[i] && i < gearSpeeds.Count - 1)
            { nextGearSpeed = gearSpeeds[i + 1]; gearIndex = i + 1; }
            else
            { break; }
        }
    }

    public static float GetMinChangeGearsHourSpeed
    {
        get
        {
            // Returns HighHourSpeedValue (100), as OpposingLaneHourSpeedValue does, so both follow
            // any change to that threshold.
            return HighHourSpeedValue;
        }
    }

    public static float GetMaxHourSpeedAccelerationPercent
    {
        get
        {
            return 0.1f;
        }
    }

    public static float GetMaxChangeGearsHourSpeedOffset
    {
        get
        {
            return 80;
        }
    }

    public static float GetMaxChangeGearsHourSpeedPercent
    {
        get
        {
            return 0.35f;
        }
    }

    //对向车道转向盘打开的速度要求
    public static float OpposingLaneHourSpeedValue
    {
        get
        {
            return HighHourSpeedValue;
        }
    }

    //按键时打滑Second速度要求
    public static float SlipHourSpeedValue
    {
        get
        {
            return 60f;
        }
    }
    #endregion

    #region TrafficRacerPerformance
    /// <summary>
    /// Also the divisor in ChallengeNpcDetectionDistanceRange, so changing it rescales the
    /// challenge detection distance at every speed.
    /// </summary>
    public static float TrafficRacerPerformanceEngineMaxHourSpeed
    {
        get
        {
            return 450;
        }
    }

    public static float TrafficRacerPerformanceMaxBrakingSecondSpeed
    {
        get
        {
            return 180;
        }
    }

    public static float TrafficRacerPerformanceMaxFrame
    {
        get
        {
            return 300;
        }
    }

    public static float TrafficRacerPerformanceMaxHandlingHourSpeed
    {
        get
        {
            return 30;
        }
    }
    #endregion

    #region CloseOvertakes

    //最大偏移角度距离
    public static float CloseOvertakesMaxPositionOffset
    {
        get
        {
            return 0.5f;
        }
    }

    //喇叭响亮的概率
    public static float CloseOvertakesHornProbability
    {
        get
        {
            return 0.6f;
        }
    }

    //喇叭冷却时间
    public static float CloseOvertakesHornMinIntervalTime
    {
        get
        {
            return 2;
        }
    }

    public static float CloseOvertakesMaxIntervalTime
    {
        get
        {
            return 3;
        }
    }

    //判定超车奖励的时间间隔
    public static float CloseOvertakesAwardIntervalTime
    {
        get
        {
            return 0.03f;
        }
    }

    private static int[] closeOvertakeScores = new int[]{
        10,
        20,
        30,
        40,
        50,
        60,
        70,
        80,
        90,
        100
    };

    public static int GetCloseOverTakeScore(int closeOvertakeIndex)
    {
        // Scores rise by 10 per index, so index 0 gives 10 and index 4 gives 50. Indices below 0
        // clamp to 10, and any index from 9 upward clamps to 100.
        return closeOvertakeScores[Mathf.Clamp(closeOvertakeIndex, 0, closeOvertakeScores.Length - 1)];
    }

    public static int SquishCloseOvertakeScore
    {
        get
        {
            return 25;
        }
    }
    #endregion

    //判定Racer正在加速的最小方向
    public static float SideSlipDirectionValue
    {
        get
        {
            return 0.8f;
        }
    }

    // 浮点数精度
    public static float FloatPrecision
    {
        get
        {
            return 0.0001f;
        }
    }

    public static bool FloatEqule(float a, float b)
    {
        // The comparison is strict, so values exactly 0.0001 apart are not equal, while 1.0 and
        // 1.00005 are. FloatEquleZero applies the same tolerance around 0.
        if (Mathf.Abs(a - b) < FloatPrecision)
        {
            return true;
        }
        return false;
    }

    public static bool FloatEquleZero(float a)
    {
        return FloatEqule(a, 0);
    }


    #region sound
    public static bool PcPlatform
    {
        get
        {
            // True only for the Windows and macOS editors, standalone players and web players.
            // Every other platform, including Linux and mobile, returns false.
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer ||
                Application.platform == RuntimePlatform.WindowsWebPlayer ||
                Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.OSXPlayer ||
                Application.platform == RuntimePlatform.OSXWebPlayer
                )
            {
                return true;
            }
            return false;
        }
    }

    //AudioSource听到的最远距离
    public static float AudioSourceVolumeMaxDistance
    {
        get
        {
            return 25;
        }
    }

    //AudioSource听到的最小距离
    public static float AudioSourceVolumeMinDistance
    {
        get
        {
            return 3;
        }
    }


    /// <summary>
    /// Shared by all calls. GetSoundVolume overwrites it on each call and returns it, so it holds
    /// only the most recent result.
    /// </summary>
    static float tempVolume = 0;
    //根据距离获取音量
    public static float GetSoundVolume(float distance)
    {
        tempVolume = 0f;
        // Distances above 25 give 0 and those below 3 give 1. The exact endpoints fall through to
        // the formula below, which also yields 0 at 25 and 1 at 3, so the curve is continuous.
        if (distance > AudioSourceVolumeMaxDistance)
        {
            tempVolume = 0f;
        }
        else if (distance < AudioSourceVolumeMinDistance)
        {
            tempVolume = 1f;
        }
        else
        {
            // Linear falloff between the two limits: distance 14 gives 1 - (14 - 3) / (25 - 3) =
            // 0.5.
            tempVolume = 1 - ((distance - AudioSourceVolumeMinDistance) / (AudioSourceVolumeMaxDistance - AudioSourceVolumeMinDistance));
        }
        return tempVolume;
    }

    public static float GetSoundVolume(Vector3 distance)
    {
        // Uses the vector's length as the distance, so callers pass an offset between two points.
        // A world position passed here is measured from the origin.
        return GetSoundVolume(distance.magnitude);
    }


    public static CnControlType.Type currentControlType
    {
        get
        {
            return CnControlType.nowControlType;
        }
    }

    #endregion

    #region InitRacingData
    public static Racer InitRacingRacer(Racer racer, string carKey, float initPosiiton = 0)
    {
        // With no racer given, this instantiates the prefab at the Resources path Prefabs/Racers/
        // followed by carKey and takes its Racer component. A racer that is passed in is reused.
        if (racer == null)
        {
            racer = ((GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Racers/" + carKey))).GetComponent<Racer>();
        }
        // Activation comes before the GetComponentsInChildren calls below, which by default skip
        // inactive objects, so components on the now-active racer are found.
        racer.gameObject.SetActive(true);
        racer.ZPosition = initPosiiton;
        racer.enabled = true;
		racer.Init ();


        AxisForward[] axisforwards = racer.GetComponentsInChildren<AxisForward>();
        TransformTrack[] transformTracks = racer.GetComponentsInChildren<TransformTrack>();
		
        // The pair of loops runs twice. Within a pass, every LookForwardWithAxis call comes before
        // every TrackInfo call, and the second pass starts only after all TrackInfo calls of the
        // first.
        for (int i = 0; i < axisforwards.Length; i++)
        {
            axisforwards[i].LookForwardWithAxis();
        }

        for (int i = 0; i < transformTracks.Length; i++)
        {
            transformTracks[i].TrackInfo();
        }

        for (int i = 0; i < axisforwards.Length; i++)
        {
            axisforwards[i].LookForwardWithAxis();
        }

        for (int i = 0; i < transformTracks.Length; i++)
        {
            transformTracks[i].TrackInfo();
        }
        // Returns the racer passed in, or the newly created one, once it is active, enabled,
        // positioned and initialised.
        return racer;
    }
    #endregion



    #region DayTime
    /// <summary>
    /// Formats seconds as MM:SS, or HH:MM:SS when longType is set. Hours are folded into minutes in
    /// the short form, so 3725.4 gives "62:05". decimalDigits 1 appends ".4".
    /// </summary>
    public static string GetDayTypeString(float secondValue, int decimalDigits = 0, bool longType = false)
    {
        string content = string.Empty;
        // Rounding to decimalDigits places first carries a fraction that rounds up into the
        // seconds, so 59.96 with decimalDigits 1 gives "01:00.0".
        if (decimalDigits > 0)
        {
            secondValue = (float)System.Math.Round(secondValue, decimalDigits, System.MidpointRounding.AwayFromZero);
        }
        int intValue = Mathf.FloorToInt(secondValue);
        // The floored whole seconds are split here, so 3725 becomes 1 hour, 2 minutes and 5
        // seconds; the fraction is added separately at the end.
        int hourValue = intValue / 3600;
        int minutesValue = (intValue % (3600)) / 60;
        int secondsVlaue = intValue % 60;
        if (longType)
        {
            // With longType set, 3725.4 gives "01:02:05". Hours are padded to two digits but not
            // limited, so 100 hours prints as "100".
            content += hourValue.ToString("D2") + ":" + minutesValue.ToString("D2") + ":" + secondsVlaue.ToString("D2");
        }
        else
        {
            content += ((hourValue * 60 + minutesValue)).ToString("D2") + ":" + secondsVlaue.ToString("D2");
        }
        if (decimalDigits > 0)
        {
            // Substring(1) drops the leading "0" of "0.4". The rounding above keeps the fraction
            // from rounding up to "1.0".
            content += (secondValue - intValue).ToString("F" + decimalDigits.ToString()).Substring(1);
        }
        return content;
    }
    #endregion

    #region CalculateFrame
    public static int CalculateLeftFrameInterval
    {
        get
        {

            return 2;
        }
    }

    #endregion

}
