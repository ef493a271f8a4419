/*
 * A spin-response condition that holds when the Slot280 game mode equals the mode it was built
 * with.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;

namespace TelmeRia.Slot.Slot.Slot280.Conditions
{
    internal class Slot280SlotModeCondition : IResponseCondition<SpinResponse>
    {
        private readonly Slot280GameMode _mode;
        private readonly ISlot280SlotModeHolder _slotModeHolder;

        public Slot280SlotModeCondition(Slot280GameMode mode, ISlot280SlotModeHolder slotModeHolder)
        {
            _mode = mode;
            _slotModeHolder = slotModeHolder;
        }

        public bool IsSatisfied(SpinResponse current, SpinResponse previous)
        {
            // When there is a previous response, the mode holder's current mode is used. For the
            // first response (previous is null), the mode is read from the server response itself.
            return previous != null
                ? _slotModeHolder.CurrentMode == _mode
                : _slotModeHolder.GetModeFromServerResponse(current) == _mode;
        }
    }
}
