/*
 * Describes the graphics-level parameters of one slot machine: line and reel counts, icon groups
 * by role, footer and orientation choices, and resource and behavior helpers. It also offers
 * factories that build a line model, an icon enumerator and a reels config from the scene.
 * ValidateStartGameResponse checks a start-game response against a game config. FooterType lists
 * the footer layouts a machine can choose.
 */
namespace TelmeRia.Slot.SlotCommon;

using System.Collections.Generic;

using ReelsEngine;

using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.SlotBehavior;
using Monosyne.Scene.V3;
using TelmeRia.Core.Icons;
using Slots.Common.Screen;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ScatterGame;
using Slots.Common.Machines.Resources;

public interface IGraphicsSlotParams
{
    int LineCount { get; }
    int ReelCount { get; }
    /// <summary>
    /// These lists and several flags below have setters, so a value read early may be replaced
    /// later by whoever holds the parameters.
    /// </summary>
    List<IconDescr> WildIcons { get; set; }
    List<IconDescr> LongIcons { get; set; }
    List<Symbol> SuperSymbols { get; set; }
    List<IconDescr> BonusIcons { get; set; }
    List<IconDescr> ScatterIcons { get; set; }
    ScatterType ScatterType { get; }
    FooterType FooterType { get; set; }
    bool ShowFooterInMiniGame { get; set; }
    bool UseGlobalProviderFactory { get; set; }
    bool SuppressLinesChangedReDraw { get; }
    bool IsCustomFreeSpinsCounter { get; }
    IResourceNameConvention ResourceConvention { get; }
    SlotBehaviorDescriptionProvider BehaviorDescriptionProvider { get; }
    GameOrientation InitialSlotOrientation { get; }
    IWildEnumerator WildEnumerator { get; set; }
    
    /// <summary>
    /// Создает модель линий для машины.
    /// </summary>
    /// <param name="scene">Сцена проекта.</param>
    /// <param name="resourceFactory">Фабрика ресурсов машины.</param>
    ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory);

    IIconEnumerator CreateIconEnumerator();
    /// <summary>
    /// Builds a reels config from a scene container node, just as CreateLineModel does from the
    /// scene.
    /// </summary>
    IReelsConfig CreateReelConfig(ContainerNode so);
    /// <summary>
    /// This method returns nothing, so a response that fails validation cannot be reported through
    /// a return value.
    /// </summary>
    void ValidateStartGameResponse(StartGameResponse gameResp, IGameConfig gameConfig);
}

/// <summary>
/// Members take implicit values from 0 in declaration order (Default is 0, WinLinesBalance is 1,
/// and so on up to Four, the last), so inserting a member in the middle renumbers every later one.
/// Look-alike names such as Type_2 and Type2, or FreeSpin and FreeSpins, are distinct members with
/// distinct values.
/// </summary>
public enum FooterType
{
    Default,
    WinLinesBalance,
    Referent,
    Lines,
    Standard,
    Horizontal,
    BankSlotFooter,
    BonusScatter,
    TopRightTransparent,
    ScatterMinigame,
    Multiplier,
    BigButtons,
    WithoutLines,
    Jackpot,
    FSFooter,
    Shared,
    FastSpinWithUpgrade,
    Zima,
    SpinStop,
    FooterFastBonus,
    WithTotalWin,
    Complex,
    FreeSpinMode,
    Maas,
    Slot,
    Type,
    Regular,
    Footer,
    WithoutExtraButtons,
    Footer370,
    Type_2,
    FooterTapeAndDividers,
    AverageBet,
    Common,
    ExtendedFreeSpinsCounter,
    FreeSpin,
    Hybrid,
    Minigame,
    Progress,
    SpinFreeSpin,
    WinFieldsAndAutoSpins,
    Slot336WinTypeFooter,
    Animated,
    AutoPick,
    DefaultNew,
    Footer6,
    FreeSpinOnfSlot,
    Iso,
    ModernWithoutFreespinsProgressBar,
    Outside,
    Scaling,
    Separated,
    Slot349,
    Slot377,
    SmallLs10Bet,
    SpinStopFooter,
    SpinStopWithText,
    TotalWin,
    Type2,
    WinAndChoose,
    WithFreeSpinsCounterAndTotalWinWithoutLines,
    WithTotalWinWithoutLines,
    WithoutBetButtons,
    simpleWinFooter,
    Big,
    Base,
    WinsLinesOnly,
    FiveByOneByFour,
    WinOnly,
    New,
    NewMulti,
    GameNameOnlyRTP,
    ClassicScatter,
    Free,
    ArrowWithCloseButton,
    Slot360,
    WithoutDropZones,
    Respin,
    FreeSpins,
    Four,
}
