/*
 * Starts a re-spin. The counter panel is updated from the current response first, then the
 * provider's action is played on the frame pulse and its task returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot137;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.ReSpins
{
    internal class Slot317ReSpinsStartSpinWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot137RespinCounterPanel _counterPanel;
        
        public Slot317ReSpinsStartSpinWorker(IFramePulse framePulse, ISlotActionProvider actionProvider,
            IResponseProvider<SpinResponse> responseProvider, ISlot137RespinCounterPanel counterPanel)
        {
            _framePulse = framePulse;
            _actionProvider = actionProvider;
            _responseProvider = responseProvider;
            _counterPanel = counterPanel;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The panel is set to one less than the response's re-spin count, for example
            // ReSpinCount 3 shows 2. This happens before the spin action begins.
            _counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount - 1, true);
            return _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
        }
    }
}
