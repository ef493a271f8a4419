/*
 * Defines, in the part of SuperBonusScreen shown here, a nested table of string constants used as
 * state names. The class is a popup layout typed on Unit and also implements ISuperBonusScreen.
 * Nothing here runs at run time: each member is a compile-time literal, and C# copies its value
 * into every place that uses it, so code in another assembly keeps the old text until that
 * assembly is rebuilt. Blank lines split the constants into related sets. The values follow no
 * single naming rule, so read each value from its declaration rather than inferring it from the
 * identifier.
 */
using Monosyne;
using System.Collections.Concurrent;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Controls;
using Slots.Common;
using ZALVETIA.Common.UI;
using Slots.Common.Assets;
using Slots.Common.StagesBase;
using Monosyne.Fsm;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using Monosyne.Anim;
using Slots.Common.API.Model.Bonus;
using Slots.Common.Scene.Resources;
using Facebook.Common.Entities;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public partial class SuperBonusScreen : PopupV3Layout<Unit>, ISuperBonusScreen
    {
        /// <summary>
        /// Every member is a public const string, so this class has no instances or state and is
        /// referenced as SuperBonusScreen.States.Name. No two constants here share a value under
        /// case-sensitive comparison, so each name maps to exactly one string and each string back
        /// to one name.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// These values are mostly camelCase, with one irregular casing: GoldenBGrecovery holds
            /// "goldenBGrecovery" with a lower-case r, while WheelNewRecovery holds
            /// "wheelNewRecovery". Copying one pattern onto the other would produce a different
            /// string.
            /// </summary>
            public const string HideWheel = "hideWheel";
            public const string WheelNew = "wheelNew";
            public const string WheelNewRecovery = "wheelNewRecovery"; 
            public const string GoldenWheel = "goldenWheel";
            public const string Hide = "hide";
            public const string RedBG = "redBG";
            public const string GoldenBG = "goldenBG";
            public const string RedBGOutro = "redBGOutro";
            public const string GoldenBGOutro = "goldenBGOutro";
            public const string GoldenBGrecovery = "goldenBGrecovery";
            public const string OnlyGoldenBG = "onlyGoldenBG";
            /// <summary>
            /// The SB and GW suffixes are kept verbatim in the values (IntroSB is "introSB"), so
            /// these four differ from the plain Intro and Outro below only by that suffix.
            /// </summary>
            public const string IntroSB = "introSB";
            public const string OutroSB = "outroSB";
            public const string IntroGW = "introGW";
            public const string OutroGW = "outroGW";
            /// <summary>
            /// This group switches to snake_case: LightsOnATable is "lights_on_a_table", not
            /// "lightsOnATable", and DelayLightsOnATable prefixes "delay_" to that same text.
            /// </summary>
            public const string LightsOff = "lights_off";
            public const string LightsOnATable = "lights_on_a_table";
            public const string StarsOnATable = "stars_on_a_table";
            public const string DelayLightsOnATable = "delay_lights_on_a_table";
            /// <summary>
            /// These hold single lower-case words. The other States classes in this namespace
            /// declare some of the same texts, such as "intro", "outro" and "show"; those are
            /// separate constants that happen to be equal, not references to these.
            /// </summary>
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Move = "move";
            public const string OutroFinal = "outroFinal";
            public const string Default = "default";
            public const string Show = "show";
            public const string Gold = "gold";
            /// <summary>
            /// The numbered pairs put the digit after an underscore ("show_new_2"), unlike Show2
            /// further down, which is "show2" with no separator.
            /// </summary>
            public const string ShowNew = "show_new";
            public const string HideNew = "hide_new";
            public const string ShowNew2 = "show_new_2";
            public const string HideNew2 = "hide_new_2";
            public const string TierColor = "tier_color";
            public const string NoDice = "noDice";
            public const string ShowDice = "showDice";
            public const string HideDice = "hideDice";
            /// <summary>
            /// SmallDelay1 to SmallDelay12 and BigDelay1 to BigDelay12 are twelve-step series
            /// written out one constant per value. A name built at run time, for example
            /// "smallDelay" + 3, gives the same text as SmallDelay3 but the compiler cannot check
            /// it, and "smallDelay13" has no constant here.
            /// </summary>
            public const string SmallDelay1 = "smallDelay1";
            public const string SmallDelay2 = "smallDelay2";
            public const string SmallDelay3 = "smallDelay3";
            public const string SmallDelay4 = "smallDelay4";
            public const string SmallDelay5 = "smallDelay5";
            public const string SmallDelay6 = "smallDelay6";
            public const string SmallDelay7 = "smallDelay7";
            public const string SmallDelay8 = "smallDelay8";
            public const string SmallDelay9 = "smallDelay9";
            public const string SmallDelay10 = "smallDelay10";
            public const string SmallDelay11 = "smallDelay11";
            public const string SmallDelay12 = "smallDelay12";
            public const string BigDelay1 = "bigDelay1";
            public const string BigDelay2 = "bigDelay2";
            public const string BigDelay3 = "bigDelay3";
            public const string BigDelay4 = "bigDelay4";
            public const string BigDelay5 = "bigDelay5";
            public const string BigDelay6 = "bigDelay6";
            public const string BigDelay7 = "bigDelay7";
            public const string BigDelay8 = "bigDelay8";
            public const string BigDelay9 = "bigDelay9";
            public const string BigDelay10 = "bigDelay10";
            public const string BigDelay11 = "bigDelay11";
            public const string BigDelay12 = "bigDelay12";
            
            /// <summary>
            /// This block keeps PascalCase inside the values, so Base is "Base" and BaseOutro is
            /// "BaseOutro". String equality in .NET is ordinal and case-sensitive by default, so
            /// "base" would not match.
            /// </summary>
            public const string Base = "Base";
            public const string Tier = "Tier";
            public const string BaseA = "BaseA";
            public const string TierA = "TierA";
            public const string BaseOutro = "BaseOutro";
            public const string BaseIntro = "BaseIntro";
            
            public const string Normal = "normal";
            public const string Golden = "golden";
            /// <summary>
            /// The ball values share the "ball_" prefix but not one casing after it.
            /// BallStoppingSoundCycle is "ball_stoppingSoundCycle" and BallSoundOff is
            /// "ball_SoundOff", which differs from SoundOff ("soundOff") further down.
            /// </summary>
            public const string BallHide = "ball_hide";
            public const string BallGo = "ball_go";
            public const string BallRotation = "ball_rotation";
            public const string BallStopping = "ball_stopping";
            public const string BallStoppingSoundCycle = "ball_stoppingSoundCycle";
            public const string BallStop = "ball_stop";
            public const string BallSoundOff = "ball_SoundOff";
            /// <summary>
            /// Init sits among the ball constants but carries no prefix: its value is plain "init",
            /// and Init2 later is "init2".
            /// </summary>
            public const string Init = "init";
            public const string BallStopWin1 = "ball_stop_win1";
            public const string BallStopWin2 = "ball_stop_win2";
            
            public const string AnimCenterState = "anim_center_state";
            public const string SBtoGW = "SBtoGW";
            public const string SBtoGWOutro = "SBtoGWOutro";
            public const string Show2 = "show2";
            /// <summary>
            /// DefaultState is "default_state", distinct from Default ("default") above and
            /// DefaultSoundState ("default_sound_state") below.
            /// </summary>
            public const string DefaultState = "default_state";
            public const string GoldenShine = "GoldenShine";
            public const string HideInfo = "hideInfo";
            public const string IntroInfo = "introInfo";
            public const string StaticInfo = "staticInfo";
            public const string OutroInfo = "outroInfo";
            public const string Up = "up";
            public const string HideSectorGlow = "hideSectorGlow";
            public const string ShowSectorGlow = "showSectorGlow";
            /// <summary>
            /// The spin series uses an underscore before the digit ("spin_1" to "spin_3") and stops
            /// at 3.
            /// </summary>
            public const string Spin1 = "spin_1";
            public const string Spin2 = "spin_2";
            public const string Spin3 = "spin_3";
            public const string GoldenWheelLogoNewState = "golden_wheel_logo_new_state";
            public const string OutroFade = "outro_fade";
            public const string Text2 = "text2";
            public const string Empty = "empty";
            public const string GoTop = "goTop";
            public const string Top = "top";
            public const string Outro2 = "outro2";
            public const string LogoRecovery = "logoRecovery";
            public const string GoTopGolden = "goTopGolden";

            /// <summary>
            /// This group mirrors the one that follows it, with "DD" appended to each value:
            /// CollectTime is "collectTime" and CollectTimeDD is "collectTimeDD". The exception is
            /// HideDD, which has no unsuffixed partner in the next group.
            /// </summary>
            public const string HideDD = "hideDD";
            public const string IntroDelayDD = "introDelayDD";
            public const string IntroDD = "introDD";
            public const string OutroDD = "outroDD";
            public const string CollectDD = "collectDD";
            public const string CollectDiceDD = "collectDiceDD";
            public const string CollectTimeDD = "collectTimeDD";

            public const string IntroDelay = "introDelay";
            public const string Collect = "collect";
            public const string CollectDice = "collectDice";
            public const string CollectTime = "collectTime";

            /// <summary>
            /// The two time-format values are snake_case with a trailing digit, unlike the
            /// camelCase groups around them.
            /// </summary>
            public const string TimeFormat1 = "time_format1";
            public const string TimeFormat2 = "time_format2";

            public const string On = "on";
            public const string Off = "off";

            public const string ReachIntro = "reachIntro";
            public const string ReachOutro = "reachOutro";

            /// <summary>
            /// The appear and disappear values mostly come in pairs that share a stem, such as
            /// "collect_appear_respin" and "collect_disappear_respin". SpinGoldNewAppear,
            /// SpinGoldNewPaymentAppear and their two dice variants have no matching disappear
            /// constant. Short camelCase values such as SpinNowGolden, Init2 and SoundOff are mixed
            /// into the same block.
            /// </summary>
            public const string Tooltip = "tooltip";
            public const string PlayAppear = "play_appear";
            public const string PlayDisappear = "play_disappear";
            public const string CollectAppearNew = "collect_appear_new";
            public const string CollectDisappearNew = "collect_disappear_new";        
            public const string CollectAppearRespin = "collect_appear_respin";
            public const string CollectDisappearRespin = "collect_disappear_respin";        
            public const string SpinAgainAppear = "spin_again_appear";
            public const string SpinAgainDisappear = "spin_again_disappear";
            public const string AlmostAppear = "almost_appear";
            public const string AlmostDisappear = "almost_disappear";
            public const string SpinNowRecoveryAppear = "spin_now_recovery_appear";
            public const string SpinNowRecoveryDisappear = "spin_now_recovery_disappear";
            public const string GoldenCollectAppearNormal = "golden_collect_appear_normal";
            public const string GoldenCollectDisappearNormal = "golden_collect_disappear_normal";
            public const string SpinNowGolden = "spinNowGolden";
            public const string SpinGoldNewAppear = "spin_gold_new_appear";
            public const string SpinGoldNewPaymentAppear = "spin_gold_new_payment_appear";
            public const string RollAppear = "roll_appear";
            public const string RollDisappear = "roll_disappear";
            public const string RollTooltipAppear = "roll_tooltip_appear";
            public const string RollTooltipDisappear = "roll_tooltip_disappear";
            public const string SpinGoldNewDiceAppear = "spin_gold_new_dice_appear";
            public const string SpinGoldNewDicePaymentAppear = "spin_gold_new_dice_payment_appear";
            public const string Init2 = "init2";
            public const string Up2 = "up2";
            public const string Dis2 = "dis2";
            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";

            /// <summary>
            /// The Up names form two numbered series. Up ("up") is declared earlier and Up2 in the
            /// block above. The Dice series starts at 2, so there is no UpDice or Up1Dice.
            /// </summary>
            public const string Dice = "dice";
            public const string Disabled = "disabled";
            public const string Blue = "blue";
            public const string Red = "red";
            public const string VioletBG = "violetBG";
            public const string Dis = "dis";
            public const string CollectAnim = "collect_anim";
            public const string CollectBtnEnd = "collect_btn_end";
            public const string NoAnim = "noAnim";
            public const string Up3 = "up3";
            public const string Up4 = "up4";
            public const string Up5 = "up5";
            public const string Up2Dice = "up2Dice";
            public const string Up3Dice = "up3Dice";
            public const string Up4Dice = "up4Dice";
            public const string HideLabel = "hideLabel";
            public const string ShowLabel = "showLabel";
            public const string BlueArrow = "blueArrow";
            public const string RedArrow = "redArrow";

            //Superbonus final popup
            public const string DialogDiceIntro = "dialogDiceIntro";
            /// <summary>
            /// Each dialog, jackpot and busted value is an Intro/Outro pair; DialogDiceIntro,
            /// declared just above under the existing note, completes the first pair.
            /// </summary>
            public const string DialogDiceOutro = "dialogDiceOutro";
            public const string DialogIntro = "dialogIntro";
            public const string DialogOutro = "dialogOutro";
            public const string JackpotIntro = "jackpotIntro";
            public const string JackpotOutro = "jackpotOutro";
            public const string BustedIntro = "bustedIntro";
            public const string BustedOutro = "bustedOutro";

            /// <summary>
            /// The sound values use several conventions at once: "BG_Music_Off" with underscores
            /// and capitals, "default_sound_state" in snake_case, and below it "StopBgMusic" in
            /// PascalCase next to "stopCoinsDelay" in camelCase. Copy each one exactly.
            /// </summary>
            public const string BGMusicOff = "BG_Music_Off";
            public const string BGMusicOn = "BG_Music_On";
            public const string DefaultSoundState = "default_sound_state";

            public const string CollectCoins = "Collect_Coins";
            /// <summary>
            /// WheelSpin01 keeps a zero-padded two-digit suffix in its value, "Wheel_Spin_01".
            /// </summary>
            public const string WheelSpin01 = "Wheel_Spin_01";
            public const string CollectClickSound = "collect_click_sound";
            public const string StopCoinsDelay = "stopCoinsDelay";
            public const string CoinsDelaySound = "coins_delay_sound";
            public const string StopBgMusic = "StopBgMusic";
            public const string IntroSound = "intro_sound";
            public const string PlayBgMusic = "PlayBgMusic";
            public const string PlaySbrMusic = "PlaySbrMusic";
            public const string GoldSound = "gold_sound";


            /// <summary>
            /// The four groups from here down are On/Off pairs on an otherwise identical stem, for
            /// example DiceFlyOff "diceFlyOff" and DiceFlyOn "diceFlyOn".
            /// </summary>
            public const string DiceManyOff = "diceManyOff";
            public const string DiceManyOn = "diceManyOn";
            public const string RollSumOff = "rollSumOff";
            public const string RollSumOn = "rollSumOn";

            public const string DiceOff = "diceOff";
            public const string DiceOn = "diceOn";
            public const string DiceRollSumOff = "diceRollSumOff";
            public const string DiceRollSumOn = "diceRollSumOn";
            public const string DiceFlyOff = "diceFlyOff";
            public const string DiceFlyOn = "diceFlyOn";
            public const string DiceRollOff = "diceRollOff";
            public const string DiceRollOn = "diceRollOn";

            /// <summary>
            /// The six Tp values share the "tp" prefix followed by a capitalised word. As plain
            /// constants rather than an enum, they carry no order or numeric value.
            /// </summary>
            public const string TpBlack = "tpBlack";
            public const string TpRoyal = "tpRoyal";
            public const string TpDiamond = "tpDiamond";
            public const string TpPlatinum = "tpPlatinum";
            public const string TpGold = "tpGold";
            public const string TpSilver = "tpSilver";
        }
    }
}
