/*
 * Slot278 settings extending ILandingIconsConfig. It has typed sections for anticipation, slot
 * switching, progress, respins, cash icons, fake reels and jackpots. It also holds the regular
 * reel heights and slot sizes, the regular and respin engine indices, the super free-spins mode
 * id, and icon id lists.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    public interface ISlot278Config : ILandingIconsConfig
    {
        AnticipationCalculatorConfig AnticipationCalculatorConfig { get; }
        Slot278SlotSwitcherConfig SlotSwitcherConfig { get; }
        Slot278ProgressConfig ProgressConfig { get; }
        Slot278RespinConfig RespinConfig { get; }
        Slot278CashIconsConfig CashIconsConfig { get; }
        AnticipationConfig AnticipationConfiguration { get; }
        /// <summary>
        /// Reuses Slot270's fake reels config type, imported from the Slot270 Configs namespace.
        /// </summary>
        Slot270FakeReelsConfig FakeReelsConfig { get; }
        Slot278JackpotConfig JackpotConfig { get; }

        IReadOnlyList<int> RegularEngineReelsHeight { get; }
        SizeDto RegularSlotSize { get; }
        SizeDto ReSpinSlotSize { get; }

        int RegularEngineIndex { get; }
        int SuperFreeSpinsModeId { get; }
        int RespinEngineIndex { get; }

        IList<int> FreeSpinsWildIconIds { get; }
        IList<int> ScatterIconIds { get; }
        IList<int> RegularIconIds { get; }
        IList<int> ScatterRespinIds { get; }
        /// <summary>
        /// A single icon id, unlike the list-valued icon properties above it.
        /// </summary>
        int EmptyScatterIconId { get; }
    }
}
