/*
 * Runs the after-stop steps when the player has pressed stop: it updates the free-spin counter,
 * plays the monkey post-stop animation and runs the repeated prize flow, in that order. If stop
 * was not pressed it does nothing. Cancellation passes through unchanged. Any other exception
 * opens the something-went-wrong popup, logs the message and is turned into an
 * OperationCanceledException, so callers see every failure as a cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using Monosyne;
using Slots.Common.BlockingAction;
using XLog;

namespace TelmeRia.Slot.Slot.Slot383.Workers
{
    internal class Slot383PostSpinMonkeyWorker : IWorker
    {
        private readonly Slot383MonkeyAnimationFlowController _animationFlowController;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot383RepeatedPrizeFlowProcessor _repeatedPrizeFlowProcessor;
        private readonly ISlotStopPressedProvider _stopPressedProvider;
        private readonly Slot383FreeSpinsCounterProcessor _spinsCounterProcessor;

        private Logger Log = LogManager.Default.GetLogger(nameof(Slot383PostSpinMonkeyWorker));
        
        public Slot383PostSpinMonkeyWorker(IMachineOpenPopupManager machineOpenPopupManager,
            Slot383RepeatedPrizeFlowProcessor repeatedPrizeFlowProcessor, ISlotStopPressedProvider stopPressedProvider,
            Slot383MonkeyAnimationFlowController animationFlowController,
            Slot383FreeSpinsCounterProcessor spinsCounterProcessor)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _repeatedPrizeFlowProcessor = repeatedPrizeFlowProcessor;
            _stopPressedProvider = stopPressedProvider;
            _animationFlowController = animationFlowController;
            _spinsCounterProcessor = spinsCounterProcessor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // The regular stop worker sets HasStopPressed when its stop sequence is cancelled,
                // and in that case it skips these same steps.
                if (_stopPressedProvider.HasStopPressed)
                {
                    await _spinsCounterProcessor.UpdateCounterAsync(token);
                    await _animationFlowController.PostStopProcessAsync(token);
                    await _repeatedPrizeFlowProcessor.ProcessAsync(token);
                }
            }
            catch (OperationCanceledException)
            {
                // Rethrown so that a real cancellation is not turned into the error popup below.
                throw;
            }
            catch (Exception e)
            {
                await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, 
                    token,
                    BlockingActionCommandType.SomethingWentWrongError, true);
                Log.Error(e.Message);
                // The popup is awaited before the message is logged, and the original exception is
                // not rethrown.
                throw new OperationCanceledException();
            }
        }
    }
}
