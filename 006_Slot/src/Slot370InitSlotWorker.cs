/*
 * Sets the wheel and dog display at slot start from stored progress. Progress comes from
 * GetData(true), while the fly worker passes false. The data's checkpoint drives both the
 * wheel-state and dog-state updates. These two run side by side in a parallel interval inside a
 * sequence, started on the frame pulse.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370InitSlotWorker: IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot370WheelAnimProvider _wheelAnimProvider;
        private readonly Slot370WheelProgressDataProvider _dataProvider;

        public Slot370InitSlotWorker(IFramePulse framePulse, ISlot370WheelAnimProvider wheelAnimProvider, 
            IResponseProvider<Slot370MaasSpinModel> slotResponseProvider, ISlotStateProvider slotStateProvider,
            IResponseProvider<Slot370MaasStartGameModel> startGameResponseProvider)
        {
            _framePulse = framePulse;
            _wheelAnimProvider = wheelAnimProvider;
            // Own progress provider, built from the spin response, the start-game response and the
            // slot state.
            _dataProvider = new Slot370WheelProgressDataProvider(slotResponseProvider, startGameResponseProvider, slotStateProvider);
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var data = _dataProvider.GetData(true);
            
            // The wheel and dog updates share the same checkpoint value, so the two displays stay
            // on one progress point.
            var updateAction = new SequenceInterval(
                new ParallelInterval(
                    _wheelAnimProvider.UpdateWheelState(data.Checkpoint),
                    _wheelAnimProvider.UpdateDogState(data.Checkpoint, true)));

            return _framePulse.StartActionSafeAsync(updateAction, token).WithCancellation(token);
        }
    }
}
