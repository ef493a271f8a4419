/*
 * Turns a free-spin API response into the shared spin model by running the ordinary spin mapping
 * first and then overwriting or adding the free-spin fields. The bet comes from the game feature
 * manager, not from the response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Model;

namespace TelmeRia.Slot.Slot.VellaTix.Providers
{
    public class ZentebexFreeSpinRouteProvider : IProvider<VellaTixFreeSpinResponse, VellaTixSpinModel>
    {
        private readonly ZentebexSpinRouteProvider _spinRouteProvider;
        private readonly GameFeatureManager _gameFeatureManager;

        public ZentebexFreeSpinRouteProvider(ZentebexSpinRouteProvider spinRouteProvider, GameFeatureManager gameFeatureManager)
        {
            _spinRouteProvider = spinRouteProvider;
            _gameFeatureManager = gameFeatureManager;
        }

        public VellaTixSpinModel ConvertObject(VellaTixFreeSpinResponse obj)
        {
            var converted = new VellaTixSpinModel();

            Map(obj, converted);

            return converted;
        }

        public void Map(VellaTixFreeSpinResponse source, VellaTixSpinModel target)
        {
            // Must run first: the lines below overwrite the Bet and WasSpinedOnMaxBet values it
            // writes, and the max-bet check reads the TotalFreeSpinCount it sets.
            _spinRouteProvider.Map(source, target);

            target.FreeSpinAccumulatedWin = source.AccumulatedWin.Value;
            // A missing multiplier block leaves FreeSpinMultiplier null instead of failing.
            target.FreeSpinMultiplier = source.MultiplierInfo?.Multiplier;
            target.Bet = _gameFeatureManager.FeatureValue;
            // True only when the server flags max bet and at least one free spin is counted. For
            // example, MaxBet true with TotalFreeSpinCount 0 gives false, and a null MaxBet gives
            // false.
            target.WasSpinedOnMaxBet =
                (source.MaxBet?.MaxBet ?? false) && target.TotalFreeSpinCount > 0;
        }
    }
}
