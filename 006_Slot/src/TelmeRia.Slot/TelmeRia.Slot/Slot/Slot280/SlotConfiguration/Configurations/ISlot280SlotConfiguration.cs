/*
 * Declares everything configured for one game mode: its engine indexes and read-only lists of
 * graphics params, reel mappings, icon enumerators, icon model configs, icon configs and reel
 * copiers, plus one switcher configuration.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal interface ISlot280SlotConfiguration
    {
        Slot280GameMode Mode { get; }
        /// <summary>
        /// Read-only lists, so consumers can read entries but cannot add or remove them through
        /// this interface.
        /// </summary>
        IReadOnlyList<int> EngineIndexes { get; }
        IReadOnlyList<IGraphicsSlotParams> Params { get; }
        IReadOnlyList<MultiEngineReelMapping> ReelMappings { get; }
        IReadOnlyList<IIconEnumerator> IconEnumerators { get; }
        IReadOnlyList<Slot280IconModelConfiguration> IconModelsConfig { get; }
        IReadOnlyList<Slot280IconsConfiguration> IconsConfig { get; }
        IReadOnlyList<ISlot280ReelCopier> ReelCopiers { get; }

        Slot280SwitcherConfiguration SwitcherConfig { get; }
    }
}
