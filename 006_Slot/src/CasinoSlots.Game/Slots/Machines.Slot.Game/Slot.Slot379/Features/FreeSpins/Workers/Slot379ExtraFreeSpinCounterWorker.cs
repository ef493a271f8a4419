/*
 * Decides after each spin whether the free spins indicator plays its extra-spins-won effect. It
 * compares the free spin count in the generic spin response for the current and previous spin, and
 * reads the total count and super free spins info from the game-specific model. The
 * "IsFreeSpinsStartFunc" condition is looked up once in the constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    public class Slot379ExtraFreeSpinCounterWorker : IWorker
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<SpinResponse> _genericResponseProvider;
        private readonly ICustomFreeSpinsIndicatorController _customFreeSpinsIndicatorController;
        private readonly ICondition _isFreeSpinsStart;

        public Slot379ExtraFreeSpinCounterWorker(IResponseProvider<Slot379MaasSpinModel> responseProvider,
            IResponseProvider<SpinResponse> genericResponseProvider,
            ICustomFreeSpinsIndicatorController customFreeSpinsIndicatorController,
            IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _customFreeSpinsIndicatorController = customFreeSpinsIndicatorController;
            _genericResponseProvider = genericResponseProvider;
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartFunc");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Skipped on the spin where the condition reports the start of free spins, and
            // whenever the count dropped; e.g. previous 5 and current 7 passes, while previous 5
            // and current 4 does not.
            if (!_isFreeSpinsStart.IsSatisfied() && _genericResponseProvider.Current.CurrentFreeSpins >= _genericResponseProvider.Previous.CurrentFreeSpins)
            {
                // A null model makes the comparison false, so nothing plays; missing super free
                // spins info counts as not being the last spin.
                if (_responseProvider.Current?.TotalFreeSpinCount > 0 && _responseProvider.Current?.SuperFreeSpinsInfo?.LastSpinInCurrentRound != true)
                {
                    _customFreeSpinsIndicatorController.PlayExtraSpinsWon();
                }
            }
            return Task.CompletedTask;
        }
    }
}
