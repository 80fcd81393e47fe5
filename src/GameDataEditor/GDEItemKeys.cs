/*
 * Holds the string keys of game data entries as public static fields on one class, grouped into
 * regions named after the sheet each key belongs to. Each field name is the sheet name, an
 * underscore, then the key, and its value is exactly the text after that sheet prefix, so
 * Item_car3_Wheel2 holds "car3_Wheel2". Nothing here computes anything, keeps per-instance state
 * or calls other code. The values are fixed literals assigned by static field initializers before
 * the type is first used. Referring to a field instead of retyping a literal keeps the exact
 * spelling and casing in one place.
 */
namespace GameDataEditor
{
    /// <summary>
    /// The class is not marked static, so it can be instantiated, but every member is static and an
    /// instance carries nothing. The fields are static strings, not const. Because C# case labels,
    /// attribute arguments and optional parameter defaults need compile-time constants, these
    /// fields cannot appear in those places; matching against them takes if/else, a switch with
    /// when clauses, or a dictionary. Callers read a static field at run time, whereas a const
    /// would be copied into the calling assembly. The fields are also not readonly, so any code can
    /// assign a new value.
    /// </summary>
    public class GDEItemKeys
    {
        #region Sheet Achievement
        /// <summary>
        /// The Achievement sheet has 181 keys, Achievement1 through Achievement181, with no gaps.
        /// Every value is "Achievement" followed by the decimal number in the field name. For
        /// example, "Achievement" + 42 gives "Achievement42", the same string as
        /// Achievement_Achievement42. Numbers 0 and 182 or higher produce strings that no field
        /// here holds. Since the numbering is contiguous, a loop from 1 to 181 builds exactly this
        /// set of strings in this order.
        /// </summary>
        public static string Achievement_Achievement1 = "Achievement1";
        public static string Achievement_Achievement2 = "Achievement2";
        public static string Achievement_Achievement3 = "Achievement3";
        public static string Achievement_Achievement4 = "Achievement4";
        public static string Achievement_Achievement5 = "Achievement5";
        public static string Achievement_Achievement6 = "Achievement6";
        public static string Achievement_Achievement7 = "Achievement7";
        public static string Achievement_Achievement8 = "Achievement8";
        public static string Achievement_Achievement9 = "Achievement9";
        /// <summary>
        /// From here on the numbers have two digits, so the text order of the values no longer
        /// matches their number order. An ordinal sort of the strings places "Achievement10" before
        /// "Achievement2", because the character '1' sorts before '2'. Order by the number parsed
        /// from the name, not by the string, when numeric order matters.
        /// </summary>
        public static string Achievement_Achievement10 = "Achievement10";
        public static string Achievement_Achievement11 = "Achievement11";
        public static string Achievement_Achievement12 = "Achievement12";
        public static string Achievement_Achievement13 = "Achievement13";
        public static string Achievement_Achievement14 = "Achievement14";
        public static string Achievement_Achievement15 = "Achievement15";
        public static string Achievement_Achievement16 = "Achievement16";
        public static string Achievement_Achievement17 = "Achievement17";
        public static string Achievement_Achievement18 = "Achievement18";
        public static string Achievement_Achievement19 = "Achievement19";
        public static string Achievement_Achievement20 = "Achievement20";
        public static string Achievement_Achievement21 = "Achievement21";
        public static string Achievement_Achievement22 = "Achievement22";
        public static string Achievement_Achievement23 = "Achievement23";
        public static string Achievement_Achievement24 = "Achievement24";
        public static string Achievement_Achievement25 = "Achievement25";
        public static string Achievement_Achievement26 = "Achievement26";
        public static string Achievement_Achievement27 = "Achievement27";
        public static string Achievement_Achievement28 = "Achievement28";
        public static string Achievement_Achievement29 = "Achievement29";
        public static string Achievement_Achievement30 = "Achievement30";
        public static string Achievement_Achievement31 = "Achievement31";
        public static string Achievement_Achievement32 = "Achievement32";
        public static string Achievement_Achievement33 = "Achievement33";
        public static string Achievement_Achievement34 = "Achievement34";
        public static string Achievement_Achievement35 = "Achievement35";
        public static string Achievement_Achievement36 = "Achievement36";
        public static string Achievement_Achievement37 = "Achievement37";
        public static string Achievement_Achievement38 = "Achievement38";
        public static string Achievement_Achievement39 = "Achievement39";
        public static string Achievement_Achievement40 = "Achievement40";
        public static string Achievement_Achievement41 = "Achievement41";
        public static string Achievement_Achievement42 = "Achievement42";
        public static string Achievement_Achievement43 = "Achievement43";
        public static string Achievement_Achievement44 = "Achievement44";
        public static string Achievement_Achievement45 = "Achievement45";
        public static string Achievement_Achievement46 = "Achievement46";
        public static string Achievement_Achievement47 = "Achievement47";
        public static string Achievement_Achievement48 = "Achievement48";
        public static string Achievement_Achievement49 = "Achievement49";
        public static string Achievement_Achievement50 = "Achievement50";
        public static string Achievement_Achievement51 = "Achievement51";
        public static string Achievement_Achievement52 = "Achievement52";
        public static string Achievement_Achievement53 = "Achievement53";
        public static string Achievement_Achievement54 = "Achievement54";
        public static string Achievement_Achievement55 = "Achievement55";
        public static string Achievement_Achievement56 = "Achievement56";
        public static string Achievement_Achievement57 = "Achievement57";
        public static string Achievement_Achievement58 = "Achievement58";
        public static string Achievement_Achievement59 = "Achievement59";
        public static string Achievement_Achievement60 = "Achievement60";
        public static string Achievement_Achievement61 = "Achievement61";
        public static string Achievement_Achievement62 = "Achievement62";
        public static string Achievement_Achievement63 = "Achievement63";
        public static string Achievement_Achievement64 = "Achievement64";
        public static string Achievement_Achievement65 = "Achievement65";
        public static string Achievement_Achievement66 = "Achievement66";
        public static string Achievement_Achievement67 = "Achievement67";
        public static string Achievement_Achievement68 = "Achievement68";
        public static string Achievement_Achievement69 = "Achievement69";
        public static string Achievement_Achievement70 = "Achievement70";
        public static string Achievement_Achievement71 = "Achievement71";
        public static string Achievement_Achievement72 = "Achievement72";
        public static string Achievement_Achievement73 = "Achievement73";
        public static string Achievement_Achievement74 = "Achievement74";
        public static string Achievement_Achievement75 = "Achievement75";
        public static string Achievement_Achievement76 = "Achievement76";
        public static string Achievement_Achievement77 = "Achievement77";
        public static string Achievement_Achievement78 = "Achievement78";
        public static string Achievement_Achievement79 = "Achievement79";
        public static string Achievement_Achievement80 = "Achievement80";
        public static string Achievement_Achievement81 = "Achievement81";
        public static string Achievement_Achievement82 = "Achievement82";
        public static string Achievement_Achievement83 = "Achievement83";
        public static string Achievement_Achievement84 = "Achievement84";
        public static string Achievement_Achievement85 = "Achievement85";
        public static string Achievement_Achievement86 = "Achievement86";
        public static string Achievement_Achievement87 = "Achievement87";
        public static string Achievement_Achievement88 = "Achievement88";
        public static string Achievement_Achievement89 = "Achievement89";
        public static string Achievement_Achievement90 = "Achievement90";
        public static string Achievement_Achievement91 = "Achievement91";
        public static string Achievement_Achievement92 = "Achievement92";
        public static string Achievement_Achievement93 = "Achievement93";
        public static string Achievement_Achievement94 = "Achievement94";
        public static string Achievement_Achievement95 = "Achievement95";
        public static string Achievement_Achievement96 = "Achievement96";
        public static string Achievement_Achievement97 = "Achievement97";
        public static string Achievement_Achievement98 = "Achievement98";
        public static string Achievement_Achievement99 = "Achievement99";
        /// <summary>
        /// Shorter keys are prefixes of longer ones from here on. A StartsWith("Achievement1") test
        /// matches Achievement1, Achievement10 to Achievement19 and Achievement100 to
        /// Achievement181: 1 + 10 + 82 = 93 keys. A single key must be matched with whole-string
        /// equality.
        /// </summary>
        public static string Achievement_Achievement100 = "Achievement100";
        public static string Achievement_Achievement101 = "Achievement101";
        public static string Achievement_Achievement102 = "Achievement102";
        public static string Achievement_Achievement103 = "Achievement103";
        public static string Achievement_Achievement104 = "Achievement104";
        public static string Achievement_Achievement105 = "Achievement105";
        public static string Achievement_Achievement106 = "Achievement106";
        public static string Achievement_Achievement107 = "Achievement107";
        public static string Achievement_Achievement108 = "Achievement108";
        public static string Achievement_Achievement109 = "Achievement109";
        public static string Achievement_Achievement110 = "Achievement110";
        public static string Achievement_Achievement111 = "Achievement111";
        public static string Achievement_Achievement112 = "Achievement112";
        public static string Achievement_Achievement113 = "Achievement113";
        public static string Achievement_Achievement114 = "Achievement114";
        public static string Achievement_Achievement115 = "Achievement115";
        public static string Achievement_Achievement116 = "Achievement116";
        public static string Achievement_Achievement117 = "Achievement117";
        public static string Achievement_Achievement118 = "Achievement118";
        public static string Achievement_Achievement119 = "Achievement119";
        public static string Achievement_Achievement120 = "Achievement120";
        public static string Achievement_Achievement121 = "Achievement121";
        public static string Achievement_Achievement122 = "Achievement122";
        public static string Achievement_Achievement123 = "Achievement123";
        public static string Achievement_Achievement124 = "Achievement124";
        public static string Achievement_Achievement125 = "Achievement125";
        public static string Achievement_Achievement126 = "Achievement126";
        public static string Achievement_Achievement127 = "Achievement127";
        public static string Achievement_Achievement128 = "Achievement128";
        public static string Achievement_Achievement129 = "Achievement129";
        public static string Achievement_Achievement130 = "Achievement130";
        public static string Achievement_Achievement131 = "Achievement131";
        public static string Achievement_Achievement132 = "Achievement132";
        public static string Achievement_Achievement133 = "Achievement133";
        public static string Achievement_Achievement134 = "Achievement134";
        public static string Achievement_Achievement135 = "Achievement135";
        public static string Achievement_Achievement136 = "Achievement136";
        public static string Achievement_Achievement137 = "Achievement137";
        public static string Achievement_Achievement138 = "Achievement138";
        public static string Achievement_Achievement139 = "Achievement139";
        public static string Achievement_Achievement140 = "Achievement140";
        public static string Achievement_Achievement141 = "Achievement141";
        public static string Achievement_Achievement142 = "Achievement142";
        public static string Achievement_Achievement143 = "Achievement143";
        public static string Achievement_Achievement144 = "Achievement144";
        public static string Achievement_Achievement145 = "Achievement145";
        public static string Achievement_Achievement146 = "Achievement146";
        public static string Achievement_Achievement147 = "Achievement147";
        public static string Achievement_Achievement148 = "Achievement148";
        public static string Achievement_Achievement149 = "Achievement149";
        public static string Achievement_Achievement150 = "Achievement150";
        public static string Achievement_Achievement151 = "Achievement151";
        public static string Achievement_Achievement152 = "Achievement152";
        public static string Achievement_Achievement153 = "Achievement153";
        public static string Achievement_Achievement154 = "Achievement154";
        public static string Achievement_Achievement155 = "Achievement155";
        public static string Achievement_Achievement156 = "Achievement156";
        public static string Achievement_Achievement157 = "Achievement157";
        public static string Achievement_Achievement158 = "Achievement158";
        public static string Achievement_Achievement159 = "Achievement159";
        public static string Achievement_Achievement160 = "Achievement160";
        public static string Achievement_Achievement161 = "Achievement161";
        public static string Achievement_Achievement162 = "Achievement162";
        public static string Achievement_Achievement163 = "Achievement163";
        public static string Achievement_Achievement164 = "Achievement164";
        public static string Achievement_Achievement165 = "Achievement165";
        public static string Achievement_Achievement166 = "Achievement166";
        public static string Achievement_Achievement167 = "Achievement167";
        public static string Achievement_Achievement168 = "Achievement168";
        public static string Achievement_Achievement169 = "Achievement169";
        public static string Achievement_Achievement170 = "Achievement170";
        public static string Achievement_Achievement171 = "Achievement171";
        public static string Achievement_Achievement172 = "Achievement172";
        public static string Achievement_Achievement173 = "Achievement173";
        public static string Achievement_Achievement174 = "Achievement174";
        public static string Achievement_Achievement175 = "Achievement175";
        public static string Achievement_Achievement176 = "Achievement176";
        public static string Achievement_Achievement177 = "Achievement177";
        public static string Achievement_Achievement178 = "Achievement178";
        public static string Achievement_Achievement179 = "Achievement179";
        public static string Achievement_Achievement180 = "Achievement180";
        /// <summary>
        /// Achievement181 is the highest number in this sheet. A new key that keeps the pattern
        /// would be Achievement182, with the field named Achievement_Achievement182 and the value
        /// "Achievement182", keeping the numbering free of gaps.
        /// </summary>
        public static string Achievement_Achievement181 = "Achievement181";
        #endregion

        #region Sheet MissionType
        /// <summary>
        /// The MissionType sheet has 43 keys. Each value is the field name without "MissionType_".
        /// The keys fall into families: running totals prefixed "Total", per-mode best results
        /// prefixed "Highest", unlock counts, one-way and two-way variants, and a final standalone
        /// key.
        /// </summary>
        public static string MissionType_TotalStartEngine = "TotalStartEngine";
        public static string MissionType_TotalCustomCount = "TotalCustomCount";
        public static string MissionType_TotalDistance = "TotalDistance";
        public static string MissionType_TotalOvertakes = "TotalOvertakes";
        public static string MissionType_TotalOppositeTime = "TotalOppositeTime";
        public static string MissionType_TotalOppositeOvertake = "TotalOppositeOvertake";
        public static string MissionType_TotalTopSpeedTime = "TotalTopSpeedTime";
        public static string MissionType_TotalScores = "TotalScores";
        /// <summary>
        /// These six keys and the six Highest keys below share one set of mode suffixes with mixed
        /// casing: ONEWAY, TWOWAY, NormalMode, TrackMode, EndLessMode and CHALLENGEMode. For
        /// example, "TotalScoresIn" + "ChallengeMode" gives "TotalScoresInChallengeMode", which
        /// does not equal "TotalScoresInCHALLENGEMode" under ordinal comparison. "TotalScoresIn" +
        /// "Normal" gives "TotalScoresInNormal", not "TotalScoresInNormalMode". Copy suffixes from
        /// here, not from the GameMode values.
        /// </summary>
        public static string MissionType_TotalScoresInONEWAY = "TotalScoresInONEWAY";
        public static string MissionType_TotalScoresInTWOWAY = "TotalScoresInTWOWAY";
        public static string MissionType_TotalScoresInNormalMode = "TotalScoresInNormalMode";
        public static string MissionType_TotalScoresInTrackMode = "TotalScoresInTrackMode";
        public static string MissionType_TotalScoresInEndLessMode = "TotalScoresInEndLessMode";
        public static string MissionType_TotalScoresInCHALLENGEMode = "TotalScoresInCHALLENGEMode";
        /// <summary>
        /// The Highest block mirrors the Total block just above it. Replacing the leading "Total"
        /// with "Highest" in TotalScores and in each of its six per-mode variants gives exactly the
        /// seven values here, e.g. "TotalScoresInTrackMode" becomes "HighestScoresInTrackMode".
        /// </summary>
        public static string MissionType_HighestScores = "HighestScores";
        public static string MissionType_HighestScoresInONEWAY = "HighestScoresInONEWAY";
        public static string MissionType_HighestScoresInTWOWAY = "HighestScoresInTWOWAY";
        public static string MissionType_HighestScoresInNormalMode = "HighestScoresInNormalMode";
        public static string MissionType_HighestScoresInTrackMode = "HighestScoresInTrackMode";
        public static string MissionType_HighestScoresInEndLessMode = "HighestScoresInEndLessMode";
        public static string MissionType_HighestScoresInCHALLENGEMode = "HighestScoresInCHALLENGEMode";
        /// <summary>
        /// Four key pairs here follow the form X and TotalX: ModeUnlock/TotalModeUnlock,
        /// RivalDefeated/TotalRivalDefeated, CarUnlock/TotalCarUnlock and
        /// SceneUnlock/TotalSceneUnlock. TotalDrivingDistance has no unprefixed partner. It is a
        /// separate value from TotalDistance above, and neither string contains the other.
        /// </summary>
        public static string MissionType_ModeUnlock = "ModeUnlock";
        public static string MissionType_TotalModeUnlock = "TotalModeUnlock";
        public static string MissionType_TotalDrivingDistance = "TotalDrivingDistance";
        /// <summary>
        /// Keys from here write the directions as OneWay and TwoWay, while the score keys above use
        /// ONEWAY and TWOWAY. "ONEWAY" and "OneWay" differ under ordinal comparison and match only
        /// under a case-insensitive comparison such as StringComparison.OrdinalIgnoreCase. Each key
        /// in this lower group comes as a OneWay/TwoWay pair with an otherwise identical value.
        /// </summary>
        public static string MissionType_LessDrivingTimeInChallengeOneWay = "LessDrivingTimeInChallengeOneWay";
        public static string MissionType_LessDrivingTimeInChallengeTwoWay = "LessDrivingTimeInChallengeTwoWay";
        public static string MissionType_TotalCountdownTimeLeft = "TotalCountdownTimeLeft";
        public static string MissionType_RivalDefeated = "RivalDefeated";
        public static string MissionType_TotalRivalDefeated = "TotalRivalDefeated";
        public static string MissionType_CarUnlock = "CarUnlock";
        public static string MissionType_TotalCarUnlock = "TotalCarUnlock";
        public static string MissionType_SceneUnlock = "SceneUnlock";
        public static string MissionType_TotalSceneUnlock = "TotalSceneUnlock";
        /// <summary>
        /// Of these three finish-count keys, two name a mode: NormalModeFinishLevelCount and
        /// TrackModeFinishLevelCount. The third, TotalFinishLevelCount, has the same ending with
        /// "Total" in place of the mode.
        /// </summary>
        public static string MissionType_NormalModeFinishLevelCount = "NormalModeFinishLevelCount";
        public static string MissionType_TrackModeFinishLevelCount = "TrackModeFinishLevelCount";
        public static string MissionType_TotalFinishLevelCount = "TotalFinishLevelCount";
        /// <summary>
        /// The endless-run distance keys come as four values: Total and Far, each in a OneWay and a
        /// TwoWay form. They write "EndLess" with a capital L, as every other key in this class
        /// containing that word does.
        /// </summary>
        public static string MissionType_TotalDistanceInEndLessOneWay = "TotalDistanceInEndLessOneWay";
        public static string MissionType_TotalDistanceInEndLessTwoWay = "TotalDistanceInEndLessTwoWay";
        public static string MissionType_FarDistanceInEndLessOneWay = "FarDistanceInEndLessOneWay";
        public static string MissionType_FarDistanceInEndLessTwoWay = "FarDistanceInEndLessTwoWay";
        public static string MissionType_MaxOvertakeInChallengeOneWay = "MaxOvertakeInChallengeOneWay";
        public static string MissionType_MaxOvertakeInChallengeTwoWay = "MaxOvertakeInChallengeTwoWay";
        /// <summary>
        /// LifeAchievement is the last MissionType key and matches none of the families above. Its
        /// value does not begin with "Achievement", so a StartsWith("Achievement") test over all
        /// values will not pick it up.
        /// </summary>
        public static string MissionType_LifeAchievement = "LifeAchievement";
        #endregion

        #region Sheet Level
        /// <summary>
        /// The Level sheet has two series of 40 keys each. This one runs from Normallevel1 to
        /// Normallevel40, with "level" in lower case. For example, "Normal" + "Level" + 5 gives
        /// "NormalLevel5", which differs from "Normallevel5" under ordinal comparison.
        /// </summary>
        public static string Level_Normallevel1 = "Normallevel1";
        public static string Level_Normallevel2 = "Normallevel2";
        public static string Level_Normallevel3 = "Normallevel3";
        public static string Level_Normallevel4 = "Normallevel4";
        public static string Level_Normallevel5 = "Normallevel5";
        public static string Level_Normallevel6 = "Normallevel6";
        public static string Level_Normallevel7 = "Normallevel7";
        public static string Level_Normallevel8 = "Normallevel8";
        public static string Level_Normallevel9 = "Normallevel9";
        public static string Level_Normallevel10 = "Normallevel10";
        public static string Level_Normallevel11 = "Normallevel11";
        public static string Level_Normallevel12 = "Normallevel12";
        public static string Level_Normallevel13 = "Normallevel13";
        public static string Level_Normallevel14 = "Normallevel14";
        public static string Level_Normallevel15 = "Normallevel15";
        public static string Level_Normallevel16 = "Normallevel16";
        public static string Level_Normallevel17 = "Normallevel17";
        public static string Level_Normallevel18 = "Normallevel18";
        public static string Level_Normallevel19 = "Normallevel19";
        public static string Level_Normallevel20 = "Normallevel20";
        public static string Level_Normallevel21 = "Normallevel21";
        public static string Level_Normallevel22 = "Normallevel22";
        public static string Level_Normallevel23 = "Normallevel23";
        public static string Level_Normallevel24 = "Normallevel24";
        public static string Level_Normallevel25 = "Normallevel25";
        public static string Level_Normallevel26 = "Normallevel26";
        public static string Level_Normallevel27 = "Normallevel27";
        public static string Level_Normallevel28 = "Normallevel28";
        public static string Level_Normallevel29 = "Normallevel29";
        public static string Level_Normallevel30 = "Normallevel30";
        public static string Level_Normallevel31 = "Normallevel31";
        public static string Level_Normallevel32 = "Normallevel32";
        public static string Level_Normallevel33 = "Normallevel33";
        public static string Level_Normallevel34 = "Normallevel34";
        public static string Level_Normallevel35 = "Normallevel35";
        public static string Level_Normallevel36 = "Normallevel36";
        public static string Level_Normallevel37 = "Normallevel37";
        public static string Level_Normallevel38 = "Normallevel38";
        public static string Level_Normallevel39 = "Normallevel39";
        public static string Level_Normallevel40 = "Normallevel40";
        /// <summary>
        /// The second Level series runs from TrackModelevel1 to TrackModelevel40. GameMode_Normal
        /// is "Normal" and GameMode_TrackMode is "TrackMode", so a mode value + "level" + n
        /// produces both series. For example, "TrackMode" + "level" + 12 gives "TrackModelevel12",
        /// and "Normal" + "level" + 3 gives "Normallevel3". No other GameMode value gives a string
        /// held here.
        /// </summary>
        public static string Level_TrackModelevel1 = "TrackModelevel1";
        public static string Level_TrackModelevel2 = "TrackModelevel2";
        public static string Level_TrackModelevel3 = "TrackModelevel3";
        public static string Level_TrackModelevel4 = "TrackModelevel4";
        public static string Level_TrackModelevel5 = "TrackModelevel5";
        public static string Level_TrackModelevel6 = "TrackModelevel6";
        public static string Level_TrackModelevel7 = "TrackModelevel7";
        public static string Level_TrackModelevel8 = "TrackModelevel8";
        public static string Level_TrackModelevel9 = "TrackModelevel9";
        public static string Level_TrackModelevel10 = "TrackModelevel10";
        public static string Level_TrackModelevel11 = "TrackModelevel11";
        public static string Level_TrackModelevel12 = "TrackModelevel12";
        public static string Level_TrackModelevel13 = "TrackModelevel13";
        public static string Level_TrackModelevel14 = "TrackModelevel14";
        public static string Level_TrackModelevel15 = "TrackModelevel15";
        public static string Level_TrackModelevel16 = "TrackModelevel16";
        public static string Level_TrackModelevel17 = "TrackModelevel17";
        public static string Level_TrackModelevel18 = "TrackModelevel18";
        public static string Level_TrackModelevel19 = "TrackModelevel19";
        public static string Level_TrackModelevel20 = "TrackModelevel20";
        public static string Level_TrackModelevel21 = "TrackModelevel21";
        public static string Level_TrackModelevel22 = "TrackModelevel22";
        public static string Level_TrackModelevel23 = "TrackModelevel23";
        public static string Level_TrackModelevel24 = "TrackModelevel24";
        public static string Level_TrackModelevel25 = "TrackModelevel25";
        public static string Level_TrackModelevel26 = "TrackModelevel26";
        public static string Level_TrackModelevel27 = "TrackModelevel27";
        public static string Level_TrackModelevel28 = "TrackModelevel28";
        public static string Level_TrackModelevel29 = "TrackModelevel29";
        public static string Level_TrackModelevel30 = "TrackModelevel30";
        public static string Level_TrackModelevel31 = "TrackModelevel31";
        public static string Level_TrackModelevel32 = "TrackModelevel32";
        public static string Level_TrackModelevel33 = "TrackModelevel33";
        public static string Level_TrackModelevel34 = "TrackModelevel34";
        public static string Level_TrackModelevel35 = "TrackModelevel35";
        public static string Level_TrackModelevel36 = "TrackModelevel36";
        public static string Level_TrackModelevel37 = "TrackModelevel37";
        public static string Level_TrackModelevel38 = "TrackModelevel38";
        public static string Level_TrackModelevel39 = "TrackModelevel39";
        /// <summary>
        /// TrackModelevel40 closes the Level sheet at 80 keys, 40 per series. Numbers above 40 in
        /// either series match no field.
        /// </summary>
        public static string Level_TrackModelevel40 = "TrackModelevel40";
        #endregion

        #region Sheet Car
        /// <summary>
        /// The Car sheet holds 12 keys, car1 to car12, each number once. They are declared out of
        /// numeric order, starting with car8, so the declaration position says nothing about the
        /// number. Each value is "car" followed by the number. These values are also the prefixes
        /// of the Item keys below, where "car7" + "_Wheel3" gives "car7_Wheel3".
        /// </summary>
        public static string Car_car8 = "car8";
        public static string Car_car11 = "car11";
        public static string Car_car2 = "car2";
        public static string Car_car9 = "car9";
        public static string Car_car5 = "car5";
        public static string Car_car12 = "car12";
        public static string Car_car1 = "car1";
        public static string Car_car7 = "car7";
        public static string Car_car6 = "car6";
        public static string Car_car3 = "car3";
        public static string Car_car4 = "car4";
        public static string Car_car10 = "car10";
        #endregion

        #region Sheet Item
        /// <summary>
        /// The Item sheet has 15 keys per car for 12 cars, 180 in all. For every car they run
        /// Paint1 to Paint5, Wheel1 to Wheel5, then Engine1 to Engine5. The zero-based position of
        /// car N, kind k (Paint 0, Wheel 1, Engine 2) and level M is (N-1)*15 + k*5 + (M-1). For
        /// example, car7 Wheel3 sits at 6*15 + 5 + 2 = 97, the 98th entry, and its value is
        /// "car7_Wheel3".
        /// </summary>
        public static string Item_car1_Paint1 = "car1_Paint1";
        public static string Item_car1_Paint2 = "car1_Paint2";
        public static string Item_car1_Paint3 = "car1_Paint3";
        public static string Item_car1_Paint4 = "car1_Paint4";
        public static string Item_car1_Paint5 = "car1_Paint5";
        public static string Item_car1_Wheel1 = "car1_Wheel1";
        public static string Item_car1_Wheel2 = "car1_Wheel2";
        public static string Item_car1_Wheel3 = "car1_Wheel3";
        public static string Item_car1_Wheel4 = "car1_Wheel4";
        public static string Item_car1_Wheel5 = "car1_Wheel5";
        public static string Item_car1_Engine1 = "car1_Engine1";
        public static string Item_car1_Engine2 = "car1_Engine2";
        public static string Item_car1_Engine3 = "car1_Engine3";
        public static string Item_car1_Engine4 = "car1_Engine4";
        public static string Item_car1_Engine5 = "car1_Engine5";
        public static string Item_car2_Paint1 = "car2_Paint1";
        public static string Item_car2_Paint2 = "car2_Paint2";
        public static string Item_car2_Paint3 = "car2_Paint3";
        public static string Item_car2_Paint4 = "car2_Paint4";
        public static string Item_car2_Paint5 = "car2_Paint5";
        public static string Item_car2_Wheel1 = "car2_Wheel1";
        public static string Item_car2_Wheel2 = "car2_Wheel2";
        public static string Item_car2_Wheel3 = "car2_Wheel3";
        public static string Item_car2_Wheel4 = "car2_Wheel4";
        public static string Item_car2_Wheel5 = "car2_Wheel5";
        public static string Item_car2_Engine1 = "car2_Engine1";
        public static string Item_car2_Engine2 = "car2_Engine2";
        public static string Item_car2_Engine3 = "car2_Engine3";
        public static string Item_car2_Engine4 = "car2_Engine4";
        public static string Item_car2_Engine5 = "car2_Engine5";
        public static string Item_car3_Paint1 = "car3_Paint1";
        public static string Item_car3_Paint2 = "car3_Paint2";
        public static string Item_car3_Paint3 = "car3_Paint3";
        public static string Item_car3_Paint4 = "car3_Paint4";
        public static string Item_car3_Paint5 = "car3_Paint5";
        public static string Item_car3_Wheel1 = "car3_Wheel1";
        public static string Item_car3_Wheel2 = "car3_Wheel2";
        public static string Item_car3_Wheel3 = "car3_Wheel3";
        public static string Item_car3_Wheel4 = "car3_Wheel4";
        public static string Item_car3_Wheel5 = "car3_Wheel5";
        public static string Item_car3_Engine1 = "car3_Engine1";
        public static string Item_car3_Engine2 = "car3_Engine2";
        public static string Item_car3_Engine3 = "car3_Engine3";
        public static string Item_car3_Engine4 = "car3_Engine4";
        public static string Item_car3_Engine5 = "car3_Engine5";
        public static string Item_car4_Paint1 = "car4_Paint1";
        public static string Item_car4_Paint2 = "car4_Paint2";
        public static string Item_car4_Paint3 = "car4_Paint3";
        public static string Item_car4_Paint4 = "car4_Paint4";
        public static string Item_car4_Paint5 = "car4_Paint5";
        public static string Item_car4_Wheel1 = "car4_Wheel1";
        public static string Item_car4_Wheel2 = "car4_Wheel2";
        public static string Item_car4_Wheel3 = "car4_Wheel3";
        public static string Item_car4_Wheel4 = "car4_Wheel4";
        public static string Item_car4_Wheel5 = "car4_Wheel5";
        public static string Item_car4_Engine1 = "car4_Engine1";
        public static string Item_car4_Engine2 = "car4_Engine2";
        public static string Item_car4_Engine3 = "car4_Engine3";
        public static string Item_car4_Engine4 = "car4_Engine4";
        public static string Item_car4_Engine5 = "car4_Engine5";
        public static string Item_car5_Paint1 = "car5_Paint1";
        public static string Item_car5_Paint2 = "car5_Paint2";
        public static string Item_car5_Paint3 = "car5_Paint3";
        public static string Item_car5_Paint4 = "car5_Paint4";
        public static string Item_car5_Paint5 = "car5_Paint5";
        public static string Item_car5_Wheel1 = "car5_Wheel1";
        public static string Item_car5_Wheel2 = "car5_Wheel2";
        public static string Item_car5_Wheel3 = "car5_Wheel3";
        public static string Item_car5_Wheel4 = "car5_Wheel4";
        public static string Item_car5_Wheel5 = "car5_Wheel5";
        public static string Item_car5_Engine1 = "car5_Engine1";
        public static string Item_car5_Engine2 = "car5_Engine2";
        public static string Item_car5_Engine3 = "car5_Engine3";
        public static string Item_car5_Engine4 = "car5_Engine4";
        public static string Item_car5_Engine5 = "car5_Engine5";
        public static string Item_car6_Paint1 = "car6_Paint1";
        public static string Item_car6_Paint2 = "car6_Paint2";
        public static string Item_car6_Paint3 = "car6_Paint3";
        public static string Item_car6_Paint4 = "car6_Paint4";
        public static string Item_car6_Paint5 = "car6_Paint5";
        public static string Item_car6_Wheel1 = "car6_Wheel1";
        public static string Item_car6_Wheel2 = "car6_Wheel2";
        public static string Item_car6_Wheel3 = "car6_Wheel3";
        public static string Item_car6_Wheel4 = "car6_Wheel4";
        public static string Item_car6_Wheel5 = "car6_Wheel5";
        public static string Item_car6_Engine1 = "car6_Engine1";
        public static string Item_car6_Engine2 = "car6_Engine2";
        public static string Item_car6_Engine3 = "car6_Engine3";
        public static string Item_car6_Engine4 = "car6_Engine4";
        public static string Item_car6_Engine5 = "car6_Engine5";
        public static string Item_car7_Paint1 = "car7_Paint1";
        public static string Item_car7_Paint2 = "car7_Paint2";
        public static string Item_car7_Paint3 = "car7_Paint3";
        public static string Item_car7_Paint4 = "car7_Paint4";
        public static string Item_car7_Paint5 = "car7_Paint5";
        public static string Item_car7_Wheel1 = "car7_Wheel1";
        public static string Item_car7_Wheel2 = "car7_Wheel2";
        public static string Item_car7_Wheel3 = "car7_Wheel3";
        public static string Item_car7_Wheel4 = "car7_Wheel4";
        public static string Item_car7_Wheel5 = "car7_Wheel5";
        public static string Item_car7_Engine1 = "car7_Engine1";
        public static string Item_car7_Engine2 = "car7_Engine2";
        public static string Item_car7_Engine3 = "car7_Engine3";
        public static string Item_car7_Engine4 = "car7_Engine4";
        public static string Item_car7_Engine5 = "car7_Engine5";
        public static string Item_car8_Paint1 = "car8_Paint1";
        public static string Item_car8_Paint2 = "car8_Paint2";
        public static string Item_car8_Paint3 = "car8_Paint3";
        public static string Item_car8_Paint4 = "car8_Paint4";
        public static string Item_car8_Paint5 = "car8_Paint5";
        public static string Item_car8_Wheel1 = "car8_Wheel1";
        public static string Item_car8_Wheel2 = "car8_Wheel2";
        public static string Item_car8_Wheel3 = "car8_Wheel3";
        public static string Item_car8_Wheel4 = "car8_Wheel4";
        public static string Item_car8_Wheel5 = "car8_Wheel5";
        public static string Item_car8_Engine1 = "car8_Engine1";
        public static string Item_car8_Engine2 = "car8_Engine2";
        public static string Item_car8_Engine3 = "car8_Engine3";
        public static string Item_car8_Engine4 = "car8_Engine4";
        public static string Item_car8_Engine5 = "car8_Engine5";
        public static string Item_car9_Paint1 = "car9_Paint1";
        public static string Item_car9_Paint2 = "car9_Paint2";
        public static string Item_car9_Paint3 = "car9_Paint3";
        public static string Item_car9_Paint4 = "car9_Paint4";
        public static string Item_car9_Paint5 = "car9_Paint5";
        public static string Item_car9_Wheel1 = "car9_Wheel1";
        public static string Item_car9_Wheel2 = "car9_Wheel2";
        public static string Item_car9_Wheel3 = "car9_Wheel3";
        public static string Item_car9_Wheel4 = "car9_Wheel4";
        public static string Item_car9_Wheel5 = "car9_Wheel5";
        public static string Item_car9_Engine1 = "car9_Engine1";
        public static string Item_car9_Engine2 = "car9_Engine2";
        public static string Item_car9_Engine3 = "car9_Engine3";
        public static string Item_car9_Engine4 = "car9_Engine4";
        public static string Item_car9_Engine5 = "car9_Engine5";
        /// <summary>
        /// From car10 onward the car part has two digits, so "car1" is a prefix of car10, car11 and
        /// car12 keys. A StartsWith("car1") test over this sheet matches 15 + 45 = 60 items.
        /// Including the underscore, as in StartsWith("car1_"), matches only car1's 15 items.
        /// </summary>
        public static string Item_car10_Paint1 = "car10_Paint1";
        public static string Item_car10_Paint2 = "car10_Paint2";
        public static string Item_car10_Paint3 = "car10_Paint3";
        public static string Item_car10_Paint4 = "car10_Paint4";
        public static string Item_car10_Paint5 = "car10_Paint5";
        public static string Item_car10_Wheel1 = "car10_Wheel1";
        public static string Item_car10_Wheel2 = "car10_Wheel2";
        public static string Item_car10_Wheel3 = "car10_Wheel3";
        public static string Item_car10_Wheel4 = "car10_Wheel4";
        public static string Item_car10_Wheel5 = "car10_Wheel5";
        public static string Item_car10_Engine1 = "car10_Engine1";
        public static string Item_car10_Engine2 = "car10_Engine2";
        public static string Item_car10_Engine3 = "car10_Engine3";
        public static string Item_car10_Engine4 = "car10_Engine4";
        public static string Item_car10_Engine5 = "car10_Engine5";
        public static string Item_car11_Paint1 = "car11_Paint1";
        public static string Item_car11_Paint2 = "car11_Paint2";
        public static string Item_car11_Paint3 = "car11_Paint3";
        public static string Item_car11_Paint4 = "car11_Paint4";
        public static string Item_car11_Paint5 = "car11_Paint5";
        public static string Item_car11_Wheel1 = "car11_Wheel1";
        public static string Item_car11_Wheel2 = "car11_Wheel2";
        public static string Item_car11_Wheel3 = "car11_Wheel3";
        public static string Item_car11_Wheel4 = "car11_Wheel4";
        public static string Item_car11_Wheel5 = "car11_Wheel5";
        public static string Item_car11_Engine1 = "car11_Engine1";
        public static string Item_car11_Engine2 = "car11_Engine2";
        public static string Item_car11_Engine3 = "car11_Engine3";
        public static string Item_car11_Engine4 = "car11_Engine4";
        public static string Item_car11_Engine5 = "car11_Engine5";
        public static string Item_car12_Paint1 = "car12_Paint1";
        public static string Item_car12_Paint2 = "car12_Paint2";
        public static string Item_car12_Paint3 = "car12_Paint3";
        public static string Item_car12_Paint4 = "car12_Paint4";
        public static string Item_car12_Paint5 = "car12_Paint5";
        public static string Item_car12_Wheel1 = "car12_Wheel1";
        public static string Item_car12_Wheel2 = "car12_Wheel2";
        public static string Item_car12_Wheel3 = "car12_Wheel3";
        public static string Item_car12_Wheel4 = "car12_Wheel4";
        public static string Item_car12_Wheel5 = "car12_Wheel5";
        public static string Item_car12_Engine1 = "car12_Engine1";
        public static string Item_car12_Engine2 = "car12_Engine2";
        public static string Item_car12_Engine3 = "car12_Engine3";
        public static string Item_car12_Engine4 = "car12_Engine4";
        /// <summary>
        /// car12_Engine5 is the last of the 180 Item keys. Level 5 is the highest for every kind
        /// and every car, so "car12_Engine6" or any sixth level matches no field.
        /// </summary>
        public static string Item_car12_Engine5 = "car12_Engine5";
        #endregion

        #region Sheet User
        /// <summary>
        /// The User sheet has a single key, UserData. As with every other field, its value is the
        /// field name without the sheet prefix.
        /// </summary>
        public static string User_UserData = "UserData";
        #endregion

        #region Sheet Scene
        /// <summary>
        /// The Scene sheet has four keys: City, Desert, Forest and Coast. None carries a number,
        /// and none is a prefix of another, so equality and prefix tests agree on these four.
        /// </summary>
        public static string Scene_City = "City";
        public static string Scene_Desert = "Desert";
        public static string Scene_Forest = "Forest";
        public static string Scene_Coast = "Coast";
        #endregion

        #region Sheet Shop
        /// <summary>
        /// The Shop sheet has five keys, pack1 to pack5, contiguous and lower case. "pack" + n for
        /// n from 1 to 5 yields each value.
        /// </summary>
        public static string Shop_pack1 = "pack1";
        public static string Shop_pack2 = "pack2";
        public static string Shop_pack3 = "pack3";
        public static string Shop_pack4 = "pack4";
        public static string Shop_pack5 = "pack5";
        #endregion

        #region Sheet GameMode
        /// <summary>
        /// The GameMode sheet has five keys. Not all end in "Mode": Normal has no suffix and
        /// CasualModel ends in "Model". So appending or stripping "Mode" does not map one name onto
        /// another. For example, "Normal" + "Mode" gives "NormalMode", which is not a value in this
        /// sheet.
        /// </summary>
        public static string GameMode_TrackMode = "TrackMode";
        public static string GameMode_Normal = "Normal";
        public static string GameMode_EndLessMode = "EndLessMode";
        public static string GameMode_ChallengeMode = "ChallengeMode";
        public static string GameMode_CasualModel = "CasualModel";
        #endregion

        #region Sheet UnLockItem
        /// <summary>
        /// The UnLockItem sheet holds 50 keys in numbered families: sceneUnlock 1 to 4,
        /// cashPackUnlock 1 to 5, carUnlock 1 to 12, carUpgrade 1 to 5, gamemodeUnlock 1 to 5,
        /// gamemodeRoadsUnlock 1 to 5 and sceneTimeUnlock 1 to 4. Besides these, there are three
        /// unnumbered car keys and seven _FirstPurchase variants. The field prefix is spelled
        /// UnLockItem_, with a capital L, while the next sheet's prefix is UnlockType_.
        /// </summary>
        public static string UnLockItem_sceneUnlock1 = "sceneUnlock1";
        public static string UnLockItem_sceneUnlock2 = "sceneUnlock2";
        public static string UnLockItem_sceneUnlock3 = "sceneUnlock3";
        public static string UnLockItem_sceneUnlock4 = "sceneUnlock4";
        public static string UnLockItem_cashPackUnlock1 = "cashPackUnlock1";
        public static string UnLockItem_cashPackUnlock2 = "cashPackUnlock2";
        public static string UnLockItem_cashPackUnlock3 = "cashPackUnlock3";
        public static string UnLockItem_cashPackUnlock4 = "cashPackUnlock4";
        /// <summary>
        /// A _FirstPurchase key is its base key + "_FirstPurchase". Only seven bases have one:
        /// cashPackUnlock4, cashPackUnlock5, carUnlock8 to carUnlock11, and gamemodeUnlock5. For
        /// example, "carUnlock9" + "_FirstPurchase" is held below, but "carUnlock12" +
        /// "_FirstPurchase" matches no field.
        /// </summary>
        public static string UnLockItem_cashPackUnlock4_FirstPurchase = "cashPackUnlock4_FirstPurchase";
        public static string UnLockItem_cashPackUnlock5 = "cashPackUnlock5";
        public static string UnLockItem_cashPackUnlock5_FirstPurchase = "cashPackUnlock5_FirstPurchase";
        public static string UnLockItem_carUnlock1 = "carUnlock1";
        public static string UnLockItem_carUnlock2 = "carUnlock2";
        public static string UnLockItem_carUnlock3 = "carUnlock3";
        public static string UnLockItem_carUnlock4 = "carUnlock4";
        public static string UnLockItem_carUnlock5 = "carUnlock5";
        public static string UnLockItem_carUnlock6 = "carUnlock6";
        public static string UnLockItem_carUnlock7 = "carUnlock7";
        public static string UnLockItem_carUnlock8 = "carUnlock8";
        public static string UnLockItem_carUnlock8_FirstPurchase = "carUnlock8_FirstPurchase";
        public static string UnLockItem_carUnlock9 = "carUnlock9";
        public static string UnLockItem_carUnlock9_FirstPurchase = "carUnlock9_FirstPurchase";
        public static string UnLockItem_carUnlock10 = "carUnlock10";
        public static string UnLockItem_carUnlock10_FirstPurchase = "carUnlock10_FirstPurchase";
        public static string UnLockItem_carUnlock11 = "carUnlock11";
        public static string UnLockItem_carUnlock11_FirstPurchase = "carUnlock11_FirstPurchase";
        public static string UnLockItem_carUnlock12 = "carUnlock12";
        /// <summary>
        /// carPaintUnlock, carWheelUnlock and carBoardUnlock are the only unnumbered keys in this
        /// sheet. The carUpgrade family after them runs from 1 to 5 with no _FirstPurchase
        /// variants.
        /// </summary>
        public static string UnLockItem_carPaintUnlock = "carPaintUnlock";
        public static string UnLockItem_carWheelUnlock = "carWheelUnlock";
        public static string UnLockItem_carBoardUnlock = "carBoardUnlock";
        public static string UnLockItem_carUpgrade1 = "carUpgrade1";
        public static string UnLockItem_carUpgrade2 = "carUpgrade2";
        public static string UnLockItem_carUpgrade3 = "carUpgrade3";
        public static string UnLockItem_carUpgrade4 = "carUpgrade4";
        public static string UnLockItem_carUpgrade5 = "carUpgrade5";
        /// <summary>
        /// gamemodeUnlock2 is declared before gamemodeUnlock1. Each field is set from its own
        /// literal, so declaration order only fixes the order in which the initializers run and
        /// changes no value. The family still covers 1 to 5, and only number 5 has a _FirstPurchase
        /// variant.
        /// </summary>
        public static string UnLockItem_gamemodeUnlock2 = "gamemodeUnlock2";
        public static string UnLockItem_gamemodeUnlock1 = "gamemodeUnlock1";
        public static string UnLockItem_gamemodeUnlock3 = "gamemodeUnlock3";
        public static string UnLockItem_gamemodeUnlock4 = "gamemodeUnlock4";
        public static string UnLockItem_gamemodeUnlock5 = "gamemodeUnlock5";
        public static string UnLockItem_gamemodeUnlock5_FirstPurchase = "gamemodeUnlock5_FirstPurchase";
        /// <summary>
        /// The roads family runs from 1 to 5. Here "gamemode" is all lower case, while the GameMode
        /// sheet name and value use a capital G and M. Any case-sensitive comparison has to keep
        /// this spelling.
        /// </summary>
        public static string UnLockItem_gamemodeRoadsUnlock1 = "gamemodeRoadsUnlock1";
        public static string UnLockItem_gamemodeRoadsUnlock2 = "gamemodeRoadsUnlock2";
        public static string UnLockItem_gamemodeRoadsUnlock3 = "gamemodeRoadsUnlock3";
        public static string UnLockItem_gamemodeRoadsUnlock4 = "gamemodeRoadsUnlock4";
        public static string UnLockItem_gamemodeRoadsUnlock5 = "gamemodeRoadsUnlock5";
        /// <summary>
        /// The sceneTimeUnlock family runs from 1 to 4 and closes the UnLockItem sheet.
        /// "sceneUnlock" is not a prefix of "sceneTimeUnlock1", so a StartsWith("sceneUnlock") test
        /// keeps the two families apart.
        /// </summary>
        public static string UnLockItem_sceneTimeUnlock1 = "sceneTimeUnlock1";
        public static string UnLockItem_sceneTimeUnlock2 = "sceneTimeUnlock2";
        public static string UnLockItem_sceneTimeUnlock3 = "sceneTimeUnlock3";
        public static string UnLockItem_sceneTimeUnlock4 = "sceneTimeUnlock4";
        #endregion

        #region Sheet UnlockType
        /// <summary>
        /// The UnlockType sheet has eight keys. The combined ones are separate strings, not flag
        /// combinations. Substring tests therefore overlap: Contains("Coin") matches Coin,
        /// CoinAndDollar and CoinAndWatchAd. Contains("WatchAd") matches WatchAd, CoinAndWatchAd
        /// and WatchAdAndDollar, and Contains("Dollar") matches three values as well. Only
        /// whole-string equality picks out one key.
        /// </summary>
        public static string UnlockType_Coin = "Coin";
        public static string UnlockType_Dollar = "Dollar";
        public static string UnlockType_WatchAd = "WatchAd";
        public static string UnlockType_CoinAndDollar = "CoinAndDollar";
        public static string UnlockType_CoinAndWatchAd = "CoinAndWatchAd";
        public static string UnlockType_WatchAdAndDollar = "WatchAdAndDollar";
        public static string UnlockType_Gift = "Gift";
        public static string UnlockType_Tip = "Tip";
        #endregion

        #region Sheet ItemType
        /// <summary>
        /// The ItemType sheet has ten keys. "Scene" is a prefix of "SceneTime", so
        /// StartsWith("Scene") matches both, while equality tells them apart. "Paint" and "Wheel"
        /// also appear as parts of Item keys such as "car1_Paint1", and neither of those strings
        /// equals an ItemType value.
        /// </summary>
        public static string ItemType_Vehicle = "Vehicle";
        public static string ItemType_Wheel = "Wheel";
        public static string ItemType_Board = "Board";
        public static string ItemType_Paint = "Paint";
        public static string ItemType_Scene = "Scene";
        public static string ItemType_CashPack = "CashPack";
        public static string ItemType_GameMode = "GameMode";
        public static string ItemType_Stunt = "Stunt";
        public static string ItemType_Lanes = "Lanes";
        public static string ItemType_SceneTime = "SceneTime";
        #endregion

        #region Sheet HighScore
        /// <summary>
        /// The HighScore sheet has 80 keys, HighScore1 to HighScore80, with no gaps. Each value is
        /// "HighScore" followed by the number, so "HighScore" + 33 gives "HighScore33". As with the
        /// Achievement keys, an ordinal string sort puts "HighScore10" before "HighScore2".
        /// </summary>
        public static string HighScore_HighScore1 = "HighScore1";
        public static string HighScore_HighScore2 = "HighScore2";
        public static string HighScore_HighScore3 = "HighScore3";
        public static string HighScore_HighScore4 = "HighScore4";
        public static string HighScore_HighScore5 = "HighScore5";
        public static string HighScore_HighScore6 = "HighScore6";
        public static string HighScore_HighScore7 = "HighScore7";
        public static string HighScore_HighScore8 = "HighScore8";
        public static string HighScore_HighScore9 = "HighScore9";
        public static string HighScore_HighScore10 = "HighScore10";
        public static string HighScore_HighScore11 = "HighScore11";
        public static string HighScore_HighScore12 = "HighScore12";
        public static string HighScore_HighScore13 = "HighScore13";
        public static string HighScore_HighScore14 = "HighScore14";
        public static string HighScore_HighScore15 = "HighScore15";
        public static string HighScore_HighScore16 = "HighScore16";
        public static string HighScore_HighScore17 = "HighScore17";
        public static string HighScore_HighScore18 = "HighScore18";
        public static string HighScore_HighScore19 = "HighScore19";
        public static string HighScore_HighScore20 = "HighScore20";
        public static string HighScore_HighScore21 = "HighScore21";
        public static string HighScore_HighScore22 = "HighScore22";
        public static string HighScore_HighScore23 = "HighScore23";
        public static string HighScore_HighScore24 = "HighScore24";
        public static string HighScore_HighScore25 = "HighScore25";
        public static string HighScore_HighScore26 = "HighScore26";
        public static string HighScore_HighScore27 = "HighScore27";
        public static string HighScore_HighScore28 = "HighScore28";
        public static string HighScore_HighScore29 = "HighScore29";
        public static string HighScore_HighScore30 = "HighScore30";
        public static string HighScore_HighScore31 = "HighScore31";
        public static string HighScore_HighScore32 = "HighScore32";
        public static string HighScore_HighScore33 = "HighScore33";
        public static string HighScore_HighScore34 = "HighScore34";
        public static string HighScore_HighScore35 = "HighScore35";
        public static string HighScore_HighScore36 = "HighScore36";
        public static string HighScore_HighScore37 = "HighScore37";
        public static string HighScore_HighScore38 = "HighScore38";
        public static string HighScore_HighScore39 = "HighScore39";
        public static string HighScore_HighScore40 = "HighScore40";
        public static string HighScore_HighScore41 = "HighScore41";
        public static string HighScore_HighScore42 = "HighScore42";
        public static string HighScore_HighScore43 = "HighScore43";
        public static string HighScore_HighScore44 = "HighScore44";
        public static string HighScore_HighScore45 = "HighScore45";
        public static string HighScore_HighScore46 = "HighScore46";
        public static string HighScore_HighScore47 = "HighScore47";
        public static string HighScore_HighScore48 = "HighScore48";
        public static string HighScore_HighScore49 = "HighScore49";
        public static string HighScore_HighScore50 = "HighScore50";
        public static string HighScore_HighScore51 = "HighScore51";
        public static string HighScore_HighScore52 = "HighScore52";
        public static string HighScore_HighScore53 = "HighScore53";
        public static string HighScore_HighScore54 = "HighScore54";
        public static string HighScore_HighScore55 = "HighScore55";
        public static string HighScore_HighScore56 = "HighScore56";
        public static string HighScore_HighScore57 = "HighScore57";
        public static string HighScore_HighScore58 = "HighScore58";
        public static string HighScore_HighScore59 = "HighScore59";
        public static string HighScore_HighScore60 = "HighScore60";
        public static string HighScore_HighScore61 = "HighScore61";
        public static string HighScore_HighScore62 = "HighScore62";
        public static string HighScore_HighScore63 = "HighScore63";
        public static string HighScore_HighScore64 = "HighScore64";
        public static string HighScore_HighScore65 = "HighScore65";
        public static string HighScore_HighScore66 = "HighScore66";
        public static string HighScore_HighScore67 = "HighScore67";
        public static string HighScore_HighScore68 = "HighScore68";
        public static string HighScore_HighScore69 = "HighScore69";
        public static string HighScore_HighScore70 = "HighScore70";
        public static string HighScore_HighScore71 = "HighScore71";
        public static string HighScore_HighScore72 = "HighScore72";
        public static string HighScore_HighScore73 = "HighScore73";
        public static string HighScore_HighScore74 = "HighScore74";
        public static string HighScore_HighScore75 = "HighScore75";
        public static string HighScore_HighScore76 = "HighScore76";
        public static string HighScore_HighScore77 = "HighScore77";
        public static string HighScore_HighScore78 = "HighScore78";
        public static string HighScore_HighScore79 = "HighScore79";
        /// <summary>
        /// HighScore80 is the last key in the sheet and in the class. Numbers 0 and 81 or higher
        /// produce strings that no field here holds.
        /// </summary>
        public static string HighScore_HighScore80 = "HighScore80";
        #endregion
    }
}
