/*
 * Builds the data for the free-spins end popup. Win and spin counts come from the current spin
 * response, the super flag comes from a named condition, and the denomination flag comes from its
 * controller. The remaining progress is worked out from the global progress data.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End.Data
{
    public class Slot278FreeSpinsEndDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IDenominationController _denominationController;

        private readonly IProgressDataProvider<Slot278GlobalProgressData> _progressDataProvider;
        private readonly ICondition _isSuperFreeSpins;

        public Slot278FreeSpinsEndDataProvider(IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IDenominationController denominationController,
            IProgressDataProvider<Slot278GlobalProgressData> progressDataProvider)
        {
            _responseProvider = responseProvider;
            _denominationController = denominationController;
            _progressDataProvider = progressDataProvider;
            // The condition is looked up by name once, at construction. Its IsSatisfied value is
            // read later, each time GetData runs.
            _isSuperFreeSpins = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        public Slot278FreeSpinsEndDto GetData()
        {
            var response = _responseProvider.Current;

            var globalProgress = _progressDataProvider.GetData();
            // Remaining progress is the size minus the current value. For example, Size 10 and
            // Value 7 give 3. Nothing stops the result from going negative if Value is larger than
            // Size.
            var progressToBonus = globalProgress.Size - globalProgress.Value;

            // The response's FreeSpinsAmount is passed as the win amount, and TotalFreeSpins as
            // the spin count.
            return new Slot278FreeSpinsEndDto(response.FreeSpinsAmount,
                response.TotalFreeSpins,
                response.freeSpinModeId,
                _isSuperFreeSpins.IsSatisfied(),
                _denominationController.IsDenominationEnabled,
                progressToBonus);
        }
    }
}
