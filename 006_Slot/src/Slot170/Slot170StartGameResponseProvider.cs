/*
 * Converts the start-game response. When the restored game is in free spins, it reloads the shared
 * sticky-icon helper from the saved spin response, so the next spin conversion substitutes those
 * positions.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170StartGameResponseProvider : StartGameResponseProvider
    {
        private readonly IStickyIconHelper _stickyIconHelper;

        public Slot170StartGameResponseProvider(IStickyIconHelper stickyIconHelper)
        {
            _stickyIconHelper = stickyIconHelper;
        }

        public override TelmeRia.Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            TelmeRia.Core.ReelNetAPI.StartGameResponse response = base.ConvertObject(gameResponse);
            // With no free spins the helper is left untouched.
            if (response.SpinResponse.FreeSpins.Count == 0)
                return response;

            // Old positions are cleared before the restored ones are added, so stale indexes do
            // not mix into the restored set.
            _stickyIconHelper.ResetStickedIcons();

            response.SpinResponse.StickyIndexes.ForEach(i => _stickyIconHelper.SetStickyIcon(i));
            return response;
        }
    }
}
