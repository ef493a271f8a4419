/*
 * Starts free spins. The "IsFreeSpinsStart" condition marks the first free-spins step. On that
 * step the shown win resets to zero, all scatters are hidden, the fake reels are refreshed, the
 * switch to the free-spins engine is awaited, view reels are set for that engine and all
 * progression chests are disabled. Later steps skip that block. Either way the worker then waits
 * the fixed start delay, which honours the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using TelmeRia.Slot.Slot.Slot366.Features.ViewReels;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot366.Features.FreeSpins.Workers
{
    internal class Slot366FreeSpinsStartWorker : IWorker
    {
        /// <summary>
        /// Delay applied on every call, whether or not the first-step block ran.
        /// </summary>
        private const int FreeSpinsStartDelay = 1000;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Slot366ManualProgressionChangeProcessor _progressChangeProcessor;
        private readonly Slot366ScatterController _scatterController;
        private readonly ICondition _isFirstFreeSpins;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot366ViewReelsSetter _reelsSetter;

        public Slot366FreeSpinsStartWorker(
            IConditionProvider conditionProvider,
            IFakeReelsController fakeReelsController,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot366ParamsConfig paramsConfig,
            Slot366ManualProgressionChangeProcessor progressChangeProcessor,
            Slot366ScatterController scatterController,
            IEventAggregator eventAggregator,
            ISlot366ViewReelsSetter reelsSetter)
        {
            _fakeReelsController = fakeReelsController;
            _slotSwitcher = slotSwitcher;
            _paramsConfig = paramsConfig;
            _progressChangeProcessor = progressChangeProcessor;
            _scatterController = scatterController;
            _eventAggregator = eventAggregator;
            _reelsSetter = reelsSetter;
            // The condition is resolved once here by name and evaluated again through IsSatisfied
            // on each DoWorkAsync call.
            _isFirstFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");

        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Only the first free-spins step resets the win, hides the scatters and switches
            // engines. Later spins go straight to the delay.
            if (_isFirstFreeSpins.IsSatisfied())
            {
                _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(0));
                _scatterController.HideAllScatters();
                _fakeReelsController.UpdateFakeReels();
                await _slotSwitcher.SwitchAsync(_paramsConfig.FreeSpinsEngineIndex, token);
                // The view reels are set after the awaited switch, using the same index, so they
                // belong to the engine that is now active.
                _reelsSetter.SetViewReels(_paramsConfig.FreeSpinsEngineIndex);
                _progressChangeProcessor.DisableAllChests();
            }

            await GameTimer.Wait(FreeSpinsStartDelay, null, token);
        }
    }
}
