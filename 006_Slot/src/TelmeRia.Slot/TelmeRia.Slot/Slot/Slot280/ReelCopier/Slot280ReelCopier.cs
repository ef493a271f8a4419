using System.Linq;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using XLog;

namespace TelmeRia.Slot.Slot.Slot280.ReelCopier
{
    /// <summary>
    /// Copies the reels of slot 280 when the game goes from one mode to another, with the copier that the
    /// modes' configurations name for that pair of modes.
    /// </summary>
    internal class Slot280ReelCopier
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot280ReelCopier));

        private readonly Slot280SlotConfigurator _slotConfigurator;

        public Slot280ReelCopier(Slot280SlotConfigurator slotConfigurator)
        {
            _slotConfigurator = slotConfigurator;
        }

        public void CopyReels(Slot280GameMode fromMode, Slot280GameMode toMode, int slotIndex = 0)
        {
            var copier = _slotConfigurator.SlotConfigurations
                .SelectMany(x => x.ReelCopiers)
                .FirstOrDefault(x => x.FromMode == fromMode && x.ToMode == toMode);

            if (copier == null)
            {
                Log.Warn($"No reel copier from {fromMode} to {toMode}");
                return;
            }

            copier.CopyReels(slotIndex);
        }
    }
}
