/*
 * Exposes Slot356SlotSwitcherConfig through ISlotSwitcherModesEngineConfig by forwarding each
 * member to it. The values are read on every access, so they always reflect the wrapped config.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    public class Slot356SlotSwitcherConfigWrapper : ISlotSwitcherModesEngineConfig
    {
        private readonly Slot356SlotSwitcherConfig _slotSwitcherConfig;

        public Slot356SlotSwitcherConfigWrapper(Slot356SlotSwitcherConfig slotSwitcherConfig)
        {
            _slotSwitcherConfig = slotSwitcherConfig;
        }

        public int RegularSlotMode => _slotSwitcherConfig.RegularSlotMode;
        public int FreeSpinSlotMode => _slotSwitcherConfig.FreeSpinsSlotMode;
        /// <summary>
        /// RespinSlotMode is backed by the regular re-spin slot mode of the wrapped config.
        /// </summary>
        public int RespinSlotMode => _slotSwitcherConfig.RegularReSpinsSlotMode;

        public IDictionary<int, IList<int>> SlotModeEngineIndexes => _slotSwitcherConfig.SlotModeEngineIndexes;

        public IList<int> GetModeEngineIndexes(int mode)
        {
            return _slotSwitcherConfig.GetModeEngineIndexes(mode);
        }
    }
}
