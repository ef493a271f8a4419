/*
 * Plays the action from the injected slot action provider on the frame pulse, cancelled by the
 * given token, but only when the fast spin feature is off.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot371.WinLines
{
    public class Slot371WinLineWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly ISlotActionProvider _slotActionProvider;

        public Slot371WinLineWorker(IFramePulse framePulse,
            FastSpinDataProvider fastSpinDataProvider,
            ISlotActionProvider slotActionProvider)
        {
            _framePulse = framePulse;
            _fastSpinDataProvider = fastSpinDataProvider;
            _slotActionProvider = slotActionProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // With fast spin enabled, GetAction is never called and the worker completes at once,
            // so no action is built or played.
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                return _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token);
            }

            return Task.CompletedTask;
        }
    }
}
