using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.ReelCopier
{
    /// <summary>
    /// A copier of the reels of slot 280 from one game mode's engines to another's, when the game switches modes.
    /// </summary>
    internal abstract class Slot280AbstractReelCopier : ISlot280ReelCopier
    {
        protected readonly Slot280SlotConfigurator SlotConfigurator;

        public Slot280GameMode FromMode { get; }
        public Slot280GameMode ToMode { get; }

        protected Slot280AbstractReelCopier(Slot280GameMode fromMode, Slot280GameMode toMode, Slot280SlotConfigurator slotConfigurator)
        {
            FromMode = fromMode;
            ToMode = toMode;
            SlotConfigurator = slotConfigurator;
        }

        public abstract void CopyReels(int slotIndex);

        /// <summary>Sets every cell of the mode's engines to the icon.</summary>
        protected void SetAllIconsForMode(Slot280GameMode mode, int iconId)
        {
            foreach (var engine in SlotConfigurator.GetEnginesByMode(mode))
            {
                for (var reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
                {
                    for (var line = 0; line < engine.ReelConfig.LineCount; line++)
                    {
                        engine.ForceSetIconId(reel, line, iconId);
                    }
                }
            }
        }
    }
}
