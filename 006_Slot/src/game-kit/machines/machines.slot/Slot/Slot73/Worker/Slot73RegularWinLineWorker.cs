/*
 * Worker that plays the win-line presentation on the frame pulse. It picks the autospin variant
 * while autospins are active and the regular one otherwise. It returns the frame-pulse task
 * directly, so the caller awaits the action. Unlike the free-spins worker, it clears no lines
 * afterwards.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot73.Worker
{
    public class Slot73RegularWinLineWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot73RegularWinLineWorker(WinLineActionFactory actionFactory, IFramePulse framePulse,
                                         ISlotStateProvider slotStateProvider)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
            _slotStateProvider = slotStateProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            var action = GetWinLineAction();
            return FireActionAsync(action, token);
        }
        
        /// <summary>
        /// The slot state is read when the work starts, so a change to autospin status
        /// mid-presentation does not switch the action.
        /// </summary>
        private AbstractIntervalAction GetWinLineAction() =>
            _slotStateProvider.IsAutospins 
                ? _actionFactory.Create(WinLineActionType.Autospin) 
                : _actionFactory.Create(WinLineActionType.Regular);
            
        private Task FireActionAsync(AbstractIntervalAction action, CancellationToken token) 
            => _framePulse.StartActionSafeAsync(action, token);
    }
}
