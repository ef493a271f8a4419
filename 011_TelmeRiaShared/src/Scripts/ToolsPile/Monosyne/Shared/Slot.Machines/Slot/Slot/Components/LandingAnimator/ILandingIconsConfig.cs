using System.Collections.Generic;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// Type of landing icon.
    /// </summary>
    public enum LandingIconType
    {
        Scatter,
        Wild,
        Bonus,
        Jackpot,
        CashIcons,
        TallIcons,
        MultiplierIcons,
        SubstituteIcons,
        ReSpinTrigger,
        Wheel,
        Regular,
        Scat,
        PosY1,
        Hi,
        Mid,
        Low,
        ReSpins,
        Simple,
        Icon1,
        Icon2,
        Icon16,
        Icon78,
        CommonLanding,
        Mystery,
        ProgressiveHolder,
        CHARACTER,
        Sticky,
        FreeSpinIndex,
        Landed,
        MegaScat,
        ScatterIcon,
        JackPot,
        Super,
        Mega,
        Multiplier,
        SubstituteIcon,
        Default,
        Progressive,
        RegularScatters,
        UniqueScatters,
        Special,
        BonusFreeSpins,
        FreeSpinsWithSwap,
        GoldenApple,
        Scale,
        ScaleAbove128,
        ScatterPrizes,
        // 288's module names it
        Custom,
    }

    /// <summary>
    /// The main goal of this interface is to provide the landing icon type and icon id.
    /// </summary>
    public interface ILandingIconsConfig
    {
        IDictionary<LandingIconType, IList<int>> LandingIcons { get; }
    }
}
