/*
 * Maps the free-spin mode selection response onto the spin model, setting the chosen mode id and
 * the number of spins won.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpinsSelection
{
    public class Slot384FreeSpinsSelectionRouteProvider : IProvider<TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasSelectFreeSpinModeResponse, TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel>
    {
        public TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel ConvertObject(TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasSelectFreeSpinModeResponse obj)
        {
            var result = new TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel();
            Map(obj, result);

            return result;
        }

        public void Map(TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasSelectFreeSpinModeResponse source, TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // Without a reward, the mode keeps whatever value the model already had.
            if (source.FreeSpinSelectionReward != null)
                target.FreeSpinMode = source.FreeSpinSelectionReward.FreeSpinsModeId;
            // All three counters get FreeSpinsWon, so current equals total. Together with
            // IsAnyFreeSpins, this makes the spin response mark free spins as beginning: 8 won
            // gives 8 of 8.
            target.CurrentFreeSpinCount = source.FreeSpinSelectionReward?.FreeSpinsWon ?? 0;
            target.TotalFreeSpinCount = source.FreeSpinSelectionReward?.FreeSpinsWon ?? 0;
            target.NewFreeSpinCount = source.FreeSpinSelectionReward?.FreeSpinsWon ?? 0;
            target.IsAnyFreeSpins = true;
        }
    }
}
