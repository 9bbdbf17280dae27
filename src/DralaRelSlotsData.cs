/*
 * Holds the settings for one slot machine as a Unity asset. These are eight reel sprites with
 * three-match and two-match prize tables, spin timings and cost, hold and nudge chance values, and
 * the sprites, colours and message strings for each panel. The class has no methods. Every value
 * is a public field that Unity serializes into the asset and shows in the Inspector, grouped under
 * the Header attributes. Field initializers only set the starting values of a newly created asset;
 * after that, the saved asset data replaces them.
 */
using UnityEngine;

/// <summary>
/// CreateAssetMenu adds an entry to the editor's Create menu, so several machines can exist as
/// separate assets, each with its own values.
/// </summary>
[CreateAssetMenu(menuName = "Slots Data Container/New Slots Data")]
public class DralaRelSlotsData : ScriptableObject
{
    /// <summary>
    /// Because this is a const, it is not serialized or shown in the Inspector. It only sets the
    /// starting length of the arrays below, so changing it affects only assets created afterwards;
    /// existing assets keep their saved array lengths.
    /// </summary>
    public const int fixedReelsNum = 8;
    /// <summary>
    /// With no initializer this int starts at zero, which matches its heading. The class stores
    /// whatever value an asset saves here without clamping it.
    /// </summary>
    [Header("Must be zero(int)")]
    public int holdNnudgeChanceRange;
    /// <summary>
    /// Both headers belong to allSlotsReelImages, and Unity draws them stacked in order above that
    /// field.
    /// </summary>
    [Header("DralaRel SlotsData SO")]
    [Header("The slots 8 reel images(sprites)")]
    public Sprite[] allSlotsReelImages = new Sprite[fixedReelsNum];

    /// <summary>
    /// The prize arrays start with fixedReelsNum entries, the same as the sprite array. The
    /// Inspector can resize each array on its own, so an asset's three arrays stay equal in length
    /// only if they are kept that way.
    /// </summary>
    [Header("The reward amount for wins(float)")]
    public float[] threeMatchPrizes = new float[fixedReelsNum];
    /// <summary>
    /// This field has no Header of its own, so it appears directly under threeMatchPrizes in the
    /// same reward group.
    /// </summary>
    public float[] twoMatchPrizes = new float[fixedReelsNum];

    [Header("Time between reel image when spin(float)")]
    public float reelImgChangeTime = 0.1f;
    [Header("pause between each coin visual payout(float)")]
    public float timeBetweenVisualCoinPO = 0.1f;
    [Header("Cost of a spin on slot machine(float)")]
    public float slotSpinCost = 10f;

    /// <summary>
    /// There are three separate spin durations. Their defaults shrink from 10 to 3 to 2, moving
    /// from all reels, to the last two reels, to the last reel.
    /// </summary>
    [Header("Timers for how long reels spin(float)")]
    public float timeAllReelsSpin = 10f;
    public float timeLastTwoReelsSpin = 3f;
    public float timeLastReelSpin = 2f;

    /// <summary>
    /// Both chance ranges default to 9, while holdNnudgeChanceRange above defaults to 0. This class
    /// only stores these bounds.
    /// </summary>
    [Header("Chance of get nudge or hold(int)")]
    public int nudgeMaxChanceRange = 9;
    public int holdMaxChanceRange = 9;

    /// <summary>
    /// These two values bound the number of nudges awarded, 1 to 5 by default. Keep the minimum at
    /// 1 or more and no higher than the maximum, because nothing here checks them.
    /// </summary>
    [Header("Must be at least 1(int)")]
    public int minNudgesAwarded = 1;
    [Header("What is maximun nudges can get(int)")]
    public int maxNudgesAwarded = 5;

    [Header("Main Frame & Background (Sprite & Color")]
    public Sprite slotMasterFrameSprite;
    /// <summary>
    /// Color.clear has all four channels at zero. Any frame colour left at this default is fully
    /// transparent until an asset sets another colour.
    /// </summary>
    public Color masterFrameColor = Color.clear;
    public Sprite slotBgPanelImgSprite;
    public Color slotsBgPanelColor = Color.cyan;

    [Header("Reel Info Frame & Background (Sprite & Color")]
    public Sprite reelInfoFramePanelImgSprite;
    public Color reelInfoFrameColor = Color.clear;
    public Sprite reelInfoBgPanelImgSprite;
    public Color reelInfoBgColor = Color.black;
    public Color reelInfoTxtColor = Color.white;

    [Header("Nudge & Nudge Count Frame & Background (Sprite & Color")]
    public Sprite nudgeFramePanelSprite;
    public Color nudgeFrameColor = Color.clear;
    public Sprite nudgeBgPanelImgSprite;
    public Color nudgeBgColor = Color.black;
    public Sprite nudgeBtnFrameSprite;
    public Sprite nudgeBtnSprite;
    public Sprite nudgeCountBoxFrameImgSprite;
    public Color nudgeCountBoxFrameColor = Color.white;
    public Sprite nudgeCountBoxBgImgSprite;
    public Color nudgeCountBoxBgColor = Color.black;

    [Header("Reel Frame & Background (Sprite & Color")]
    public Sprite eachReelsFramePanelSprite;
    public Sprite allReelsFrameSprite;
    public Color reelsFrameColor = Color.clear;
    public Sprite reelsBgPanelSprite;
    public Color reelsBgColor = Color.black;
    public Sprite reelsImgBgImgSprite;

    [Header("Hold Frame & Background (Sprite & Color")]
    public Sprite holdBtnFrameSprite;
    public Sprite holdBtnSprite;
    public Sprite holdPanelFrameSprite;
    public Color holdPanelFrameColor = Color.clear;
    public Sprite holdPanelBgSprite;
    public Color holdPanelBgColor = Color.black;

    [Header("Spin Btn Frame & Background (Sprite & Color")]
    public Sprite spinBtnFrameSprite;
    public Sprite spinBtnSprite;
    public Sprite spinBtnPanelFrameSprite;
    public Color spinBtnFramePanelColor = Color.clear;
    public Sprite spinBtnPanelBgSprite;
    public Color spinBtnBgPanelColor = Color.black;

    [Header("Cash Display Frame & Background (Sprite & Color")]
    public Sprite cashDisplayPanelFrameSprite;
    public Color cashDisplayFramePanelColor = Color.clear;
    public Sprite cashDisplayPanelBgSprite;
    public Color cashDisplayBgPanelColor = Color.black;
    public Color cashDisplayTxtColor = Color.white;

    [Header("Three Prize Frame & Background (Sprite & Color")]
    public Sprite threePrizeFramePanelSprite;
    public Color threePrizeFramePanelColor = Color.clear;
    public Sprite threePrizeBgPanelSprite;
    public Color threePrizeBgPanelColor = Color.black;
    public Color threeMatchPrizesTxtColor = Color.yellow;
    public Color threeMatchWinTxtColor = Color.blue;
    public Color threeMatchTitleTxtColor = Color.white;
    public Color threeMatchTxtBgColor = Color.clear;

    [Header("Two Prize Frame & Background (Sprite & Color")]
    public Sprite twoPrizeFramePanelSprite;
    public Color twoPrizeFramePanelColor = Color.clear;
    public Sprite twoPrizeBgPanelSprite;
    public Color twoPrizeBgPanelColor = Color.black;
    public Color twoMatchPrizesTxtColor = Color.white;
    public Color twoMatchWinTxtColor = Color.green;
    public Color twoMatchTitleTxtColor = Color.white;
    public Color twoMatchTxtBgColor = Color.clear;

    /// <summary>
    /// Both reel background colours default to Color.clear, so the normal and spinning states look
    /// identical until one of them is changed.
    /// </summary>
    [Header("Slots Reel Colours(colors)")]
    public Color reelBrdSpinColor = Color.green;
    public Color reelBrdWinColor = Color.white;
    public Color reelBrdLoseColor = Color.red;
    public Color reelBgImageNormalColor = Color.clear;
    public Color reelBgImageSpinColor = Color.clear;


    [Header("Slots Nudge Colours(colors)")]
    public Color nudgeBtnsBrdColorNormal = Color.green;
    public Color nudgeBtnsBrdColorChance = Color.magenta;
    public Color nudgeBtnsBrdColorPressed = Color.red;

    public Color nudgeBtnsColorNormal = Color.red;
    public Color nudgeBtnsColorChance = Color.yellow;
    public Color nudgeBtnsColorWin = Color.magenta;

    public Color nudgeTxtColorNormal = Color.black;
    public Color nudgeTxtColorChance = Color.green;
    public Color nudgeTxtColorWin = Color.red;

    [Header("Slots Hold Colours(colors)")]
    public Color holdBtnBrdsColorNormal = Color.green;
    public Color holdBtnBrdsColorChance = Color.magenta;
    public Color holdBtnBrdsColorPressed = Color.red;

    public Color holdBtnNormalColor = Color.red;
    public Color holdBtnChanceHoldColor = Color.yellow;
    public Color holdBtnHeldColor = Color.magenta;

    public Color holdBtnTxtNormalColor = Color.red;
    public Color holdBtnTxtChanceColor = Color.green;
    public Color holdBtnTxtHeldColor = Color.black;

    [Header("Slots Spin Colours(colors)")]
    public Color spinBtnNormalColor = Color.red;
    public Color spinBtnPressedColor = Color.yellow;

    public Color spinBtnBrdNormalColor = Color.red;
    public Color spinBtnBrdPressedColor = Color.magenta;

    public Color spinBtnTxtNormalColor = Color.black;
    public Color spinBtnTxtPressedColor = Color.red;

    /// <summary>
    /// Each light group has an on and an off colour. The nudge, hold and text lights share a
    /// red/green default pair, while the frame lights use magenta and yellow.
    /// </summary>
    [Header("Slots Flashing Colours(float/colors)")]
    public float flashingLightsSpeed = 0.1f;
    public Color nudgeLightsOnColor = Color.red;
    public Color nudgeLightsOffColor = Color.green;

    public Color holdLightOnColor = Color.red;
    public Color holdLightOffColor = Color.green;

    public Color textLightOnColor = Color.red;
    public Color textLightOffColor = Color.green;

    public Color framesLightsOnColor = Color.magenta;
    public Color framesLightsOffColor = Color.yellow;

    /// <summary>
    /// The default prefix ends with a space, which keeps the symbol apart from any amount joined
    /// directly after it.
    /// </summary>
    [Header("currency prefix eg(£,$,Coins)(string)")]
    public string currencyPrefix = "£ ";

    [Header("Slots Info Messages(strings)")]
    public string slotWelcomeMessage = "DralaRel Basic Slots";
    public string startSpinReelsMessage = "Good Luck";
    public string spinBtnReelSpinningMessage = "Wait!";
    public string spinBtnSpinMessage = "Spin";
    public string holdChanceMessage = "Hold Now!";
    public string nudgeChanceMessage = "Nudge Now!";
    public string nudgeNoWinMessage = "No Win";
    /// <summary>
    /// Several labels default to empty strings, so those buttons show no text in those states
    /// unless an asset fills them in.
    /// </summary>
    public string reelholdbtnNormalMessage = "";
    public string reelIsHeldMessage = "Held";
    public string reelIsUnHeldMessage = "Hold";
    public string noWinFromSpinMessage = "Sorry No Win";
    public string nudgeUpBtnsMessage = "Up";
    public string nudgeDownBtnsMessage = "Down";
    public string nudgeUpBtnsInactiveMessage = "";
    public string nudgeDownBtnsInactiveMessage = "";
    public string threeMatchTitleTxtMessage = "3 Match Prize";
    public string twoMatchTitleTxtMessage = "2 Match Prize";
}
