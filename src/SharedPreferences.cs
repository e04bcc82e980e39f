/*
 * Collects the string names the game uses as keys for saved progress, item positions, purchases,
 * unlocks, ad and rate-popup counters, asset bundle state and timers, grouped by level and
 * feature. Every member is a public static field, so callers read them as SharedPreferences.Name
 * without creating an object, and one array, LockRemoved, lists level names in order. Most values
 * repeat their field name exactly, but a few differ, so code that writes a key as a literal string
 * must match the value, not the field name. Not every key lives here: GameData writes packageURL,
 * onceInitialize and isGameClosed as literals.
 */
using UnityEngine;

/// <summary>
/// A plain class with no base type and no instance members. No field is const or readonly, so
/// assigning a new string to one at run time changes the key for every later reader; treat the
/// values as fixed.
/// </summary>
public class SharedPreferences
{
    //Checking for Levels Completion & step by step execution
    public static string UnlockedLevelNo = "UnlockedLevelNo";
    /// <summary>
    /// Together with UnlockedLevelNo above, these hold game-wide progress rather than per-level
    /// state. ProTool is a single key, separate from the numbered isProToolNNUnlocked keys further
    /// down.
    /// </summary>
    public static string isStartupStoryCompleted = "isStartupStoryCompleted";
    public static string CurrentLevelNo = "CurrentLevelNo";
    public static string ProTool = "ProTool";

    /// <summary>
    /// Five flags for level 1's main bar, numbered 1 to 5 without padding. Later levels use
    /// two-digit numbers, so a key built from an index needs the matching format: 3 gives
    /// isMainBarItem3Matched here, but level 3 item 3 is isLevel03Item03Completed.
    /// </summary>
    public static string isMainBarItem1Matched = "isMainBarItem1Matched";
    public static string isMainBarItem2Matched = "isMainBarItem2Matched";
    public static string isMainBarItem3Matched = "isMainBarItem3Matched";
    public static string isMainBarItem4Matched = "isMainBarItem4Matched";
    public static string isMainBarItem5Matched = "isMainBarItem5Matched";

    //When Each Items are Done
    public static string isLevel01Item01Completed = "isLevel01Item01Completed";
    /// <summary>
    /// Level 1 item completion keys run from 01 to 05, followed by one whole-level flag. Each later
    /// level repeats this pattern with its own two-digit level number.
    /// </summary>
    public static string isLevel01Item02Completed = "isLevel01Item02Completed";
    public static string isLevel01Item03Completed = "isLevel01Item03Completed";
    public static string isLevel01Item04Completed = "isLevel01Item04Completed";
    public static string isLevel01Item05Completed = "isLevel01Item05Completed";

    public static string isLevel01Completed = "isLevel01Completed";

    //To Save and Load Poition
    public static string MainBarItem1StartPosition = "MainBarItem1StartPosition";
    /// <summary>
    /// Start positions for the same five main bar items, numbered without padding like the matched
    /// flags. These strings differ from the Level02MainBarItemNNPosition values, so the two levels
    /// store positions under separate keys.
    /// </summary>
    public static string MainBarItem2StartPosition = "MainBarItem2StartPosition";
    public static string MainBarItem3StartPosition = "MainBarItem3StartPosition";
    public static string MainBarItem4StartPosition = "MainBarItem4StartPosition";
    public static string MainBarItem5StartPosition = "MainBarItem5StartPosition";
    /// <summary>
    /// Hair brush keys: a saved position, a reached flag, a temporary position kept apart from
    /// HairStyleBrushPosition, and the chosen style's identifier.
    /// </summary>
    public static string HairStyleBrushPosition = "HairStyleBrushPosition";
    public static string HairBrushReached = "HairBrushReached";
    public static string HairBrushTempPosition = "HairBrushTempPosition";
    public static string HairStyleID = "HairStyleID";

    public static string HairStyleCompleted = "HairStyleCompleted";
    public static string HairStyleSecondPopupClosed = "HairStyleSecondPopupClosed";
    public static string isHairBrushDragging = "isHairBrushDragging";
    /// <summary>
    /// SmellRemoved here and isSmellRemoved in the next group are different strings, so they name
    /// two separate entries. Reading one never sees what was written under the other.
    /// </summary>
    public static string isDeoRefillSarted = "isDeoRefillSarted";
    public static string SmellRemoved = "SmellRemoved";

    //Level 1( Step 02 )
    public static string ShoesID = "ShoesID";
    /// <summary>
    /// Laces are tracked in three separate flags, bottom, middle and top. isShoesReadytoUse is its
    /// own key, not something derived from those three.
    /// </summary>
    public static string isBottomLacesDone = "isBottomLacesDone";
    public static string isMiddleLacesDone = "isMiddleLacesDone";
    public static string isTopLacesDone = "isTopLacesDone";
    public static string isShoesReadytoUse = "isShoesReadytoUse";
    /// <summary>
    /// The deodorant refill has a step-completed flag, a full flag and a dragging flag, in addition
    /// to isDeoRefillSarted in the previous group.
    /// </summary>
    public static string isDeoRefillStepCompleted = "isDeoRefillStepCompleted";
    public static string isDeoFull = "isDeoFull";
    public static string isSmellRemoved = "isSmellRemoved";
    public static string isDeoDragging = "isDeoDragging";

    //Level 1( Step 03 )
    public static string Corn1Position = "Corn1Position";
    /// <summary>
    /// Breakfast items: three corn pieces, the milk and the spoon each get a position here, plus a
    /// reached-bowl flag and a moving flag in the next two groups. Corn is indexed 1 to 3 without
    /// padding.
    /// </summary>
    public static string Corn2Position = "Corn2Position";
    public static string Corn3Position = "Corn3Position";
    public static string MilkPosition = "MilkPosition";
    public static string SpoonPosition = "SpoonPosition";

    public static string Corn1ReachedBowl = "Corn1ReachedBowl";
    public static string Corn2ReachedBowl = "Corn2ReachedBowl";
    public static string Corn3ReachedBowl = "Corn3ReachedBowl";
    public static string MilkReachedBowl = "MilkReachedBowl";
    public static string SpoonReachedBowl = "SpoonReachedBowl";

    public static string Corn1Moving = "Corn1Moving";
    public static string Corn2Moving = "Corn2Moving";
    public static string Corn3Moving = "Corn3Moving";
    public static string MilkBoxMoving = "MilkBoxMoving";
    public static string SpoonMoving = "SpoonMoving";

    /// <summary>
    /// ActiveCornNumber is the only key for which corn piece is current. It sits alongside the
    /// breakfast popup, ready and spoon-dragging flags.
    /// </summary>
    public static string ActiveCornNumber = "ActiveCornNumber";
    public static string isBreakFastPopupActive = "isBreakFastPopupActive";
    public static string isBreakFastReady = "isBreakFastReady";
    public static string isSpoonDragging = "isSpoonDragging";

    /// <summary>
    /// Five shirt flags numbered 1 to 5 without padding, plus flags for wearing the dress and for
    /// the zoom-in and zoom-out animations.
    /// </summary>
    public static string isShirt1Matched = "isShirt1Matched";
    public static string isShirt2Matched = "isShirt2Matched";
    public static string isShirt3Matched = "isShirt3Matched";
    public static string isShirt4Matched = "isShirt4Matched";
    public static string isShirt5Matched = "isShirt5Matched";
    public static string isReadyToWearDress = "isReadyToWearDress";
    public static string isZoomInAnimationPlaying = "isZoomInAnimationPlaying";
    public static string isZoomOutAnimationPlaying = "isZoomOutAnimationPlaying";
    /// <summary>
    /// FromMiniGame and LoadedScene carry no level number, so any scene can read or write them.
    /// </summary>
    public static string FromMiniGame = "FromMiniGame";
    public static string LoadedScene = "LoadedScene";

    //Level 2
    public static string RingSelectButtonPosition = "RingSelectButtonPosition";
    /// <summary>
    /// Level 2 ring keys: the select button's position and whether the ring reached its box.
    /// </summary>
    public static string isRingReachedRingBox = "isRingReachedRingBox";

    //Main Items
    public static string Level02MainBarItem01Position = "MainBarItem01Position";
    /// <summary>
    /// These field names carry Level02, but their values do not: each value is
    /// MainBarItemNNPosition with a two-digit number. A literal must use the value, for example
    /// MainBarItem03Position for Level02MainBarItem03Position. It does not clash with level 1's
    /// MainBarItem3StartPosition.
    /// </summary>
    public static string Level02MainBarItem02Position = "MainBarItem02Position";
    public static string Level02MainBarItem03Position = "MainBarItem03Position";
    public static string Level02MainBarItem04Position = "MainBarItem04Position";
    public static string Level02MainBarItem05Position = "MainBarItem05Position";

    //Completed Items
    public static string isLevel02Item01Completed = "isLevel02Item01Completed";
    /// <summary>
    /// Level 2 item completion keys 01 to 05 and the level flag, in the same layout as level 1.
    /// </summary>
    public static string isLevel02Item02Completed = "isLevel02Item02Completed";
    public static string isLevel02Item03Completed = "isLevel02Item03Completed";
    public static string isLevel02Item04Completed = "isLevel02Item04Completed";
    public static string isLevel02Item05Completed = "isLevel02Item05Completed";

    public static string isLevel02Completed = "isLevel02Completed";

    //Level 02_I2
    public static string Mud01Reached = "Mud01Reached";
    /// <summary>
    /// Mud has four marks, dent three and crack four, each with its own reached flag. Adding a mark
    /// means adding a key here with the next number.
    /// </summary>
    public static string Mud02Reached = "Mud02Reached";
    public static string Mud03Reached = "Mud03Reached";
    public static string Mud04Reached = "Mud04Reached";

    public static string Dent01Reached = "Dent01Reached";
    public static string Dent02Reached = "Dent02Reached";
    public static string Dent03Reached = "Dent03Reached";

    public static string Crack01Reached = "Crack01Reached";
    public static string Crack02Reached = "Crack02Reached";
    public static string Crack03Reached = "Crack03Reached";
    public static string Crack04Reached = "Crack04Reached";

    /// <summary>
    /// Only main bar items 04 and 05 have a reached key in level 2.
    /// </summary>
    public static string Level02MainBarItem04Reached = "Level02MainBarItem04Reached";
    public static string Level02MainBarItem05Reached = "Level02MainBarItem05Reached";

    /// <summary>
    /// One dragging flag for each tool: the towel, the hammer and the welding tool.
    /// </summary>
    public static string isTowelDragging = "isTowelDragging";
    public static string isHammerDragging = "isHammerDragging";
    public static string isWeldingToolDragging = "isWeldingToolDragging";


    //Level 03
    public static string isLevel03Item01Completed = "isLevel03Item01Completed";
    /// <summary>
    /// Level 3 follows the same five-item pattern. Unlike level 2, its position values keep the
    /// Level03 prefix from the field name.
    /// </summary>
    public static string isLevel03Item02Completed = "isLevel03Item02Completed";
    public static string isLevel03Item03Completed = "isLevel03Item03Completed";
    public static string isLevel03Item04Completed = "isLevel03Item04Completed";
    public static string isLevel03Item05Completed = "isLevel03Item05Completed";

    public static string Level03MainBarItem01Position = "Level03MainBarItem01Position";
    public static string Level03MainBarItem02Position = "Level03MainBarItem02Position";
    public static string Level03MainBarItem03Position = "Level03MainBarItem03Position";
    public static string Level03MainBarItem04Position = "Level03MainBarItem04Position";
    public static string Level03MainBarItem05Position = "Level03MainBarItem05Position";

    /// <summary>
    /// Decoration counts differ between positions and reached flags. Fruit has five positions but
    /// three reached keys, icing has three positions but four reached keys, and flavour has eight
    /// jar positions but four reached keys, so the two sets cannot be indexed together.
    /// </summary>
    public static string FruitDecoItem01Position = "FruitDecoItem01Position";
    public static string FruitDecoItem02Position = "FruitDecoItem02Position";
    public static string FruitDecoItem03Position = "FruitDecoItem03Position";
    public static string FruitDecoItem04Position = "FruitDecoItem04Position";
    public static string FruitDecoItem05Position = "FruitDecoItem05Position";

    public static string IcingDecoItem01Position = "IcingDecoItem01Position";
    public static string IcingDecoItem02Position = "IcingDecoItem02Position";
    public static string IcingDecoItem03Position = "IcingDecoItem03Position";

    public static string FlavourJar01Position = "FlavourJar01Position";
    public static string FlavourJar02Position = "FlavourJar02Position";
    public static string FlavourJar03Position = "FlavourJar03Position";
    public static string FlavourJar04Position = "FlavourJar04Position";
    public static string FlavourJar05Position = "FlavourJar05Position";
    public static string FlavourJar06Position = "FlavourJar06Position";
    public static string FlavourJar07Position = "FlavourJar07Position";
    public static string FlavourJar08Position = "FlavourJar08Position";

    /// <summary>
    /// Spoon01 stores a position while Spoon02 stores an active flag, so the two spoons are saved
    /// in different ways.
    /// </summary>
    public static string Spoon01Position = "Spoon01Position";
    public static string Spoon02Active = "Spoon02Active";

    public static string Flavour01Reached = "Flavour01Reached";
    public static string Flavour02Reached = "Flavour02Reached";
    public static string Flavour03Reached = "Flavour03Reached";
    public static string Flavour04Reached = "Flavour04Reached";

    public static string FruitDeco01Reached = "FruitDeco01Reached";
    public static string FruitDeco02Reached = "FruitDeco02Reached";
    public static string FruitDeco03Reached = "FruitDeco03Reached";


    public static string IcingDeco01Reached = "IcingDeco01Reached";
    public static string IcingDeco02Reached = "IcingDeco02Reached";
    public static string IcingDeco03Reached = "IcingDeco03Reached";
    public static string IcingDeco04Reached = "IcingDeco04Reached";
    /// <summary>
    /// isTopDecoReached and CandleReached are single flags with no numbered variants.
    /// </summary>
    public static string isTopDecoReached = "isTopDecoReached";
    public static string CandleReached = "CandleReached";
    //Level 04
    public static string isLevel04Item01Completed = "isLevel04Item01Completed";
    /// <summary>
    /// Level 4 uses the five-item completion and position pattern. It adds positions for three
    /// cutting tools, eight perfume jars and a perfume spoon.
    /// </summary>
    public static string isLevel04Item02Completed = "isLevel04Item02Completed";
    public static string isLevel04Item03Completed = "isLevel04Item03Completed";
    public static string isLevel04Item04Completed = "isLevel04Item04Completed";
    public static string isLevel04Item05Completed = "isLevel04Item05Completed";

    public static string Level04MainBarItem01Position = "Level04MainBarItem01Position";
    public static string Level04MainBarItem02Position = "Level04MainBarItem02Position";
    public static string Level04MainBarItem03Position = "Level04MainBarItem03Position";
    public static string Level04MainBarItem04Position = "Level04MainBarItem04Position";
    public static string Level04MainBarItem05Position = "Level04MainBarItem05Position";

    public static string TrimmerPosition = "TrimmerPosition";
    public static string RazorPosition = "RazorPosition";
    public static string ScissorPosition = "ScissorPosition";

    public static string PerfumeJar01Position = "PerfumeJar01Position";
    public static string PerfumeJar02Position = "PerfumeJar02Position";
    public static string PerfumeJar03Position = "PerfumeJar03Position";
    public static string PerfumeJar04Position = "PerfumeJar04Position";
    public static string PerfumeJar05Position = "PerfumeJar05Position";
    public static string PerfumeJar06Position = "PerfumeJar06Position";
    public static string PerfumeJar07Position = "PerfumeJar07Position";
    public static string PerfumeJar08Position = "PerfumeJar08Position";
    public static string PerfumeSpoonPosition = "PerfumeSpoonPosition";

    //Level 5
    public static string isLevel05Item01Completed = "isLevel05Item01Completed";
    /// <summary>
    /// Levels 5, 7 and 8 have only the ten pattern keys: completion and main bar position for items
    /// 01 to 05.
    /// </summary>
    public static string isLevel05Item02Completed = "isLevel05Item02Completed";
    public static string isLevel05Item03Completed = "isLevel05Item03Completed";
    public static string isLevel05Item04Completed = "isLevel05Item04Completed";
    public static string isLevel05Item05Completed = "isLevel05Item05Completed";

    public static string Level05MainBarItem01Position = "Level05MainBarItem01Position";
    public static string Level05MainBarItem02Position = "Level05MainBarItem02Position";
    public static string Level05MainBarItem03Position = "Level05MainBarItem03Position";
    public static string Level05MainBarItem04Position = "Level05MainBarItem04Position";
    public static string Level05MainBarItem05Position = "Level05MainBarItem05Position";

    //Level 6
    public static string isLevel06Item01Completed = "isLevel06Item01Completed";
    public static string isLevel06Item02Completed = "isLevel06Item02Completed";
    public static string isLevel06Item03Completed = "isLevel06Item03Completed";
    public static string isLevel06Item04Completed = "isLevel06Item04Completed";
    public static string isLevel06Item05Completed = "isLevel06Item05Completed";

    public static string Level06MainBarItem01Position = "Level06MainBarItem01Position";
    public static string Level06MainBarItem02Position = "Level06MainBarItem02Position";
    public static string Level06MainBarItem03Position = "Level06MainBarItem03Position";
    public static string Level06MainBarItem04Position = "Level06MainBarItem04Position";
    public static string Level06MainBarItem05Position = "Level06MainBarItem05Position";

    /// <summary>
    /// Level 6 adds four battery fuse positions and three bulb part positions on top of the
    /// pattern.
    /// </summary>
    public static string BatteryFuse01Position = "BatteryFuse01Position";
    public static string BatteryFuse02Position = "BatteryFuse02Position";
    public static string BatteryFuse03Position = "BatteryFuse03Position";
    public static string BatteryFuse04Position = "BatteryFuse04Position";

    public static string BulbPart01Position = "BulbPart01Position";
    public static string BulbPart02Position = "BulbPart02Position";
    public static string BulbPart03Position = "BulbPart03Position";

    //Level 7
    public static string isLevel07Item01Completed = "isLevel07Item01Completed";
    public static string isLevel07Item02Completed = "isLevel07Item02Completed";
    public static string isLevel07Item03Completed = "isLevel07Item03Completed";
    public static string isLevel07Item04Completed = "isLevel07Item04Completed";
    public static string isLevel07Item05Completed = "isLevel07Item05Completed";

    public static string Level07MainBarItem01Position = "Level07MainBarItem01Position";
    public static string Level07MainBarItem02Position = "Level07MainBarItem02Position";
    public static string Level07MainBarItem03Position = "Level07MainBarItem03Position";
    public static string Level07MainBarItem04Position = "Level07MainBarItem04Position";
    public static string Level07MainBarItem05Position = "Level07MainBarItem05Position";

    //Level 08
    public static string isLevel08Item01Completed = "isLevel08Item01Completed";
    public static string isLevel08Item02Completed = "isLevel08Item02Completed";
    public static string isLevel08Item03Completed = "isLevel08Item03Completed";
    public static string isLevel08Item04Completed = "isLevel08Item04Completed";
    public static string isLevel08Item05Completed = "isLevel08Item05Completed";

    public static string Level08MainBarItem01Position = "Level08MainBarItem01Position";
    public static string Level08MainBarItem02Position = "Level08MainBarItem02Position";
    public static string Level08MainBarItem03Position = "Level08MainBarItem03Position";
    public static string Level08MainBarItem04Position = "Level08MainBarItem04Position";
    public static string Level08MainBarItem05Position = "Level08MainBarItem05Position";

    //Level 9
    public static string isLevel09Item01Completed = "isLevel09Item01Completed";
    public static string isLevel09Item02Completed = "isLevel09Item02Completed";
    public static string isLevel09Item03Completed = "isLevel09Item03Completed";
    public static string isLevel09Item04Completed = "isLevel09Item04Completed";
    public static string isLevel09Item05Completed = "isLevel09Item05Completed";

    /// <summary>
    /// Level 9 adds a repaired flag and a position for the guitar, plus seven cutlery item
    /// positions for a second popup.
    /// </summary>
    public static string isGuitarRepaired = "isGuitarRepaired";
    public static string Level09GuitarPosition = "Level09GuitarPosition";

    public static string Level09MainBarItem01Position = "Level09MainBarItem01Position";
    public static string Level09MainBarItem02Position = "Level09MainBarItem02Position";
    public static string Level09MainBarItem03Position = "Level09MainBarItem03Position";
    public static string Level09MainBarItem04Position = "Level09MainBarItem04Position";
    public static string Level09MainBarItem05Position = "Level09MainBarItem05Position";

    public static string CutleryPopup02Item01Position = "CutleryPopup02Item01Position";
    public static string CutleryPopup02Item02Position = "CutleryPopup02Item02Position";
    public static string CutleryPopup02Item03Position = "CutleryPopup02Item03Position";
    public static string CutleryPopup02Item04Position = "CutleryPopup02Item04Position";
    public static string CutleryPopup02Item05Position = "CutleryPopup02Item05Position";
    public static string CutleryPopup02Item06Position = "CutleryPopup02Item06Position";
    public static string CutleryPopup02Item07Position = "CutleryPopup02Item07Position";

    //Level 10
    public static string isLevel10Item01Completed = "isLevel10Item01Completed";
    public static string isLevel10Item02Completed = "isLevel10Item02Completed";
    public static string isLevel10Item03Completed = "isLevel10Item03Completed";
    public static string isLevel10Item04Completed = "isLevel10Item04Completed";
    public static string isLevel10Item05Completed = "isLevel10Item05Completed";

    public static string Level10MainBarItem01Position = "Level10MainBarItem01Position";
    public static string Level10MainBarItem02Position = "Level10MainBarItem02Position";
    public static string Level10MainBarItem03Position = "Level10MainBarItem03Position";
    public static string Level10MainBarItem04Position = "Level10MainBarItem04Position";
    public static string Level10MainBarItem05Position = "Level10MainBarItem05Position";

    /// <summary>
    /// Level 10 adds five flower part positions. ActivatedPanel below carries no level number in
    /// its name or value.
    /// </summary>
    public static string FlowerPart01Position = "FlowerPart01Position";
    public static string FlowerPart02Position = "FlowerPart02Position";
    public static string FlowerPart03Position = "FlowerPart03Position";
    public static string FlowerPart04Position = "FlowerPart04Position";
    public static string FlowerPart05Position = "FlowerPart05Position";

    public static string ActivatedPanel = "ActivatedPanel";

    //Level 11
    public static string isLevel11Item01Completed = "isLevel11Item01Completed";
    /// <summary>
    /// Level 11 has the five completion keys but no MainBarItem positions. Instead it has three A
    /// positions and flags for shampoo, face soap, stream, two eye circles and a mask.
    /// </summary>
    public static string isLevel11Item02Completed = "isLevel11Item02Completed";
    public static string isLevel11Item03Completed = "isLevel11Item03Completed";
    public static string isLevel11Item04Completed = "isLevel11Item04Completed";
    public static string isLevel11Item05Completed = "isLevel11Item05Completed";

    public static string Level11A1Position = "Level11A1Position";
    public static string Level11A2Position = "Level11A2Position";
    public static string Level11A3Position = "Level11A3Position";

    public static string isShampooReady = "isShampooReady";
    public static string isFaceSoapReady = "isFaceSoapReady";
    public static string isShampooCompleted = "isShampooCompleted";
    public static string isFaceSoapCompleted = "isFaceSoapCompleted";
    public static string isStreamReady = "isStreamReady";

    public static string isEyeCircle01Removed = "isEyeCircle01Removed";
    public static string isEyeCircle02Removed = "isEyeCircle02Removed";
    public static string isMaskApplied = "isMaskApplied";

    //Level 12
    public static string isLevel12Item01Completed = "isLevel12Item01Completed";
    /// <summary>
    /// From level 12 on, completion keys grow to seven items and no position keys follow. Level 15
    /// reaches nine items.
    /// </summary>
    public static string isLevel12Item02Completed = "isLevel12Item02Completed";
    public static string isLevel12Item03Completed = "isLevel12Item03Completed";
    public static string isLevel12Item04Completed = "isLevel12Item04Completed";
    public static string isLevel12Item05Completed = "isLevel12Item05Completed";
    public static string isLevel12Item06Completed = "isLevel12Item06Completed";
    public static string isLevel12Item07Completed = "isLevel12Item07Completed";

    //Level 13
    public static string isLevel13Item01Completed = "isLevel13Item01Completed";
    public static string isLevel13Item02Completed = "isLevel13Item02Completed";
    public static string isLevel13Item03Completed = "isLevel13Item03Completed";
    public static string isLevel13Item04Completed = "isLevel13Item04Completed";
    public static string isLevel13Item05Completed = "isLevel13Item05Completed";
    public static string isLevel13Item06Completed = "isLevel13Item06Completed";
    public static string isLevel13Item07Completed = "isLevel13Item07Completed";

    /// <summary>
    /// Back-from flags exist only for items 01, 03 and 04 of level 13.
    /// </summary>
    public static string L13_BackFromItem01 = "L13_BackFromItem01";
    public static string L13_BackFromItem03 = "L13_BackFromItem03";
    public static string L13_BackFromItem04 = "L13_BackFromItem04";
    //Level 14
    public static string isLevel14Item01Completed = "isLevel14Item01Completed";
    public static string isLevel14Item02Completed = "isLevel14Item02Completed";
    public static string isLevel14Item03Completed = "isLevel14Item03Completed";
    public static string isLevel14Item04Completed = "isLevel14Item04Completed";
    public static string isLevel14Item05Completed = "isLevel14Item05Completed";
    public static string isLevel14Item06Completed = "isLevel14Item06Completed";
    public static string isLevel14Item07Completed = "isLevel14Item07Completed";

    //Level 15
    public static string isLevel15Item01Completed = "isLevel15Item01Completed";
    public static string isLevel15Item02Completed = "isLevel15Item02Completed";
    public static string isLevel15Item03Completed = "isLevel15Item03Completed";
    public static string isLevel15Item04Completed = "isLevel15Item04Completed";
    public static string isLevel15Item05Completed = "isLevel15Item05Completed";
    public static string isLevel15Item06Completed = "isLevel15Item06Completed";
    public static string isLevel15Item07Completed = "isLevel15Item07Completed";
    public static string isLevel15Item08Completed = "isLevel15Item08Completed";
    public static string isLevel15Item09Completed = "isLevel15Item09Completed";

    //Level 17
    public static string isLevel17Item01Completed = "isLevel17Item01Completed";
    /// <summary>
    /// This class has no level 16 completion keys; the numbering jumps from 15 to 17.
    /// </summary>
    public static string isLevel17Item02Completed = "isLevel17Item02Completed";
    public static string isLevel17Item03Completed = "isLevel17Item03Completed";
    public static string isLevel17Item04Completed = "isLevel17Item04Completed";
    public static string isLevel17Item05Completed = "isLevel17Item05Completed";
    public static string isLevel17Item06Completed = "isLevel17Item06Completed";
    public static string isLevel17Item07Completed = "isLevel17Item07Completed";
    //Saved Character
    public static string SelectedCharacter = "SelectedCharacter";
    //Getting Product.
    public static string isAllLevelsPurchased = "isAllLevelsPurchased";
    /// <summary>
    /// Together with isAllLevelsPurchased above, these purchase flags are each a separate key.
    /// isSpecialOfferPurchased and isFullVersionPurchased further down are separate keys too.
    /// </summary>
    public static string isAllProToolsPurchased = "isAllProToolsPurchased";
    public static string isAllDecorationsPurchased = "isAllDecorationsPurchased";
    public static string isNoAdsPurchased = "isNoAdsPurchased";

    //ProTool Unlocking
    public static string isProTool01Unlocked = "isProTool01Unlocked";
    /// <summary>
    /// Pro tool unlock keys run from 01 to 11 as single keys. Tools 12 to 15 and 17 each split into
    /// A and B, and there is no pro tool 16 key.
    /// </summary>
    public static string isProTool02Unlocked = "isProTool02Unlocked";
    public static string isProTool03Unlocked = "isProTool03Unlocked";
    public static string isProTool04Unlocked = "isProTool04Unlocked";
    public static string isProTool05Unlocked = "isProTool05Unlocked";
    public static string isProTool06Unlocked = "isProTool06Unlocked";
    public static string isProTool07Unlocked = "isProTool07Unlocked";
    public static string isProTool08Unlocked = "isProTool08Unlocked";
    public static string isProTool09Unlocked = "isProTool09Unlocked";
    public static string isProTool10Unlocked = "isProTool10Unlocked";
    public static string isProTool11Unlocked = "isProTool11Unlocked";
    public static string isProTool12AUnlocked = "isProTool12AUnlocked";
    public static string isProTool12BUnlocked = "isProTool12BUnlocked";
    public static string isProTool13AUnlocked = "isProTool13AUnlocked";
    public static string isProTool13BUnlocked = "isProTool13BUnlocked";
    public static string isProTool14AUnlocked = "isProTool14AUnlocked";
    public static string isProTool14BUnlocked = "isProTool14BUnlocked";
    public static string isProTool15AUnlocked = "isProTool15AUnlocked";
    public static string isProTool15BUnlocked = "isProTool15BUnlocked";
    public static string isProTool17AUnlocked = "isProTool17AUnlocked";
    public static string isProTool17BUnlocked = "isProTool17BUnlocked";

    //Level Unlocking
    public static string isLevel01Unlocked = "isLevel01Unlocked";
    /// <summary>
    /// Unlock keys cover levels 01 to 10 and level 12. There is no isLevel11Unlocked and no key
    /// past 12.
    /// </summary>
    public static string isLevel02Unlocked = "isLevel02Unlocked";
    public static string isLevel03Unlocked = "isLevel03Unlocked";
    public static string isLevel04Unlocked = "isLevel04Unlocked";
    public static string isLevel05Unlocked = "isLevel05Unlocked";
    public static string isLevel06Unlocked = "isLevel06Unlocked";
    public static string isLevel07Unlocked = "isLevel07Unlocked";
    public static string isLevel08Unlocked = "isLevel08Unlocked";
    public static string isLevel09Unlocked = "isLevel09Unlocked";
    public static string isLevel10Unlocked = "isLevel10Unlocked";
    public static string isLevel12Unlocked = "isLevel12Unlocked";

    //Level Unlocking in Ads
    public static string isLevel04UnlockedOnAd = "isLevel04UnlockedOnAd";
    /// <summary>
    /// Ad-based unlocks exist only for levels 04 to 10, so a level outside that range has no
    /// ad-unlock key to check.
    /// </summary>
    public static string isLevel05UnlockedOnAd = "isLevel05UnlockedOnAd";
    public static string isLevel06UnlockedOnAd = "isLevel06UnlockedOnAd";
    public static string isLevel07UnlockedOnAd = "isLevel07UnlockedOnAd";
    public static string isLevel08UnlockedOnAd = "isLevel08UnlockedOnAd";
    public static string isLevel09UnlockedOnAd = "isLevel09UnlockedOnAd";
    public static string isLevel10UnlockedOnAd = "isLevel10UnlockedOnAd";

    public static string isSpecialOfferPurchased = "isSpecialOfferPurchased";
    public static string isFullVersionPurchased = "isFullVersionPurchased";
    public static string canRateShowOnLevel04 = "canRateShowOnLevel04";

    /// <summary>
    /// NoOfCompletedLevels and LevelsWon are two distinct keys. Neither one is the same string as
    /// any per-level isLevelNNWon flag at the end of the class.
    /// </summary>
    public static string NoOfCompletedLevels = "NoOfCompletedLevels";
    public static string LevelsWon = "LevelsWon";

    // Video Ad
    public static string FromAdsPopup = "FromAdsPopup";
    /// <summary>
    /// Sixteen names, Level01 to Level16, at indexes 0 to 15, so level n is at index n - 1:
    /// LockRemoved[3] is Level04. The array is shared and mutable, so writing an element changes it
    /// for every caller. Indexing with 16 or more throws IndexOutOfRangeException.
    /// </summary>
    public static string[] LockRemoved = { "Level01", "Level02", "Level03", "Level04", "Level05", "Level06", "Level07", "Level08", "Level09", "Level10",
        "Level11", "Level12", "Level13", "Level14", "Level15", "Level16" };

    // Ads Setup:
    public static string currentGameAdsCounter = "currentGameAdsCounter";

    /// <summary>
    /// Five ad ID keys named with the words one to five rather than digits, so they cannot be built
    /// from a number the way level keys can.
    /// </summary>
    public static string adOneID = "adOneID";
    public static string adTwoID = "adTwoID";
    public static string adThreeID = "adThreeID";
    public static string adFourID = "adFourID";
    public static string adFiveID = "adFiveID";

    /// <summary>
    /// showThreeAds and videoAdCounter are keys separate from currentGameAdsCounter. AdsCounter and
    /// RemoveAdsCounter in the no-ads group are different keys again.
    /// </summary>
    public static string showThreeAds = "showThreeAds";

    public static string videoAdCounter = "videoAdCounter";
    //Ads Services
    public static string CBEnabled = "CBEnabled";
    public static string ALEnabled = "ALEnabled";
    /// <summary>
    /// The value of UVEnabled is UAEnabled, not UVEnabled, so a literal string must use UAEnabled.
    /// </summary>
    public static string UVEnabled = "UAEnabled";
    public static string LBEnabled = "LBEnabled";
    public static string LBVEnabled = "LBVEnabled";
    // Rate PopUp
    public static string rateCounter = "rateCounter";
    /// <summary>
    /// The rate popup uses rateUs here and rateUs1 and rateUs2 further down, which are three
    /// different strings.
    /// </summary>
    public static string SOcounter = "SOcounter";
    public static string alertcounterafterno = "alertcounterafterno";
    public static string comparableRateCounter = "comparableRateCounter";
    public static string canRate = "canRate";
    public static string rateUs = "rateUs";

    // Special Offer PopUp
    public static string gameOverCounter = "gameOverCounter";
    /// <summary>
    /// gameOverCounter and gameOverCounterSO are separate keys, so the special offer count is kept
    /// apart from the general game-over count.
    /// </summary>
    public static string canShowSpecialOffer = "canShowSpecialOffer";
    public static string gameOverCounterSO = "gameOverCounterSO";

    // No Ads Offer Popup
    public static string RemoveAds = "RemoveAds";
    public static string RemoveAdsCounter = "RemoveAdsCounter";
    public static string AdsCounter = "AdsCounter";

    //Server
    public static string AdsPrefs = "AdsPrefs";
    /// <summary>
    /// Server-supplied ad settings: AdsPrefs, the short network keys CB, AL and AM, and one key for
    /// each ad ID and for the signature.
    /// </summary>
    public static string CB = "CB";
    public static string AL = "AL";
    public static string AM = "AM";
    /// <summary>
    /// The value of UnityAds_ID is UnityAd_ID, without the s.
    /// </summary>
    public static string UnityAds_ID = "UnityAd_ID";
    public static string AppLovin_ID = "AppLovin_ID";
    public static string AdMobInterstitial_ID = "AdMobInterstitial_ID";
    public static string Chartboost_ID = "Chartboost_ID";
    public static string Chartboost_SIG = "Chartboost_SIG";

    /// <summary>
    /// SBR_text stands alone. The next key, levels1stOrder, has the value Levels1stOrder with a
    /// capital L, which a literal lookup must match.
    /// </summary>
    public static string SBR_text = "SBR_text";

    // Level Arrays on Levels Screen
    public static string levels1stOrder = "Levels1stOrder";

    //For RateUs Popup
    public static string rateUs1 = "rateUs1";
    public static string rateUs2 = "rateUs2";

    //For Assets Bundle
    public static string didSBRFinish = "didSBRFinish";
    /// <summary>
    /// Asset bundle state uses four separate keys: didSBRFinish, a completed flag, a downloading
    /// flag and the server link.
    /// </summary>
    public static string isAssetBundleCompleted = "isAssetBundleCompleted";
    public static string isAssetBundleDownloading = "isAssetBundleDownloading";
    public static string AssetBundleServerLink = "AssetBundleServerLink";

    //Storing Data for Timer
    public static string DecoItemNo = "DecoItemNo";
    /// <summary>
    /// Timer keys: the decoration item number, the remaining life timer, the exit date, the timer
    /// level and an active flag.
    /// </summary>
    public static string RestLifeTimer = "RestLifeTimer";
    public static string DateOfExit = "DateOfExit";
    public static string TimerLevel = "TimerLevel";
    public static string isTimerActive = "isTimerActive";

    /// <summary>
    /// Won flags exist only for levels 02, 03, 04, 06, 09, 12, 13 and 14, listed out of order.
    /// Other levels have no isLevelNNWon key.
    /// </summary>
    public static string isLevel12Won = "isLevel12Won";
    public static string isLevel13Won = "isLevel13Won";
    public static string isLevel14Won = "isLevel14Won";

    public static string isLevel04Won = "isLevel04Won";
    public static string isLevel02Won = "isLevel02Won";
    public static string isLevel03Won = "isLevel03Won";
    public static string isLevel06Won = "isLevel06Won";
    public static string isLevel09Won = "isLevel09Won";
}
