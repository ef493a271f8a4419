/*
 * Ends free spins by returning the game to the regular engine. It refreshes the fake reels, awaits
 * the switch to the regular engine index from the params config, and then sets the view reels for
 * that same index. Nothing in the method checks whether free spins were actually running.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.ViewReels;

namespace TelmeRia.Slot.Slot.Slot366.Features.FreeSpins.Workers
{
    internal class Slot366FreeSpinsEndWorker : IWorker
    {
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly ISlot366ViewReelsSetter _viewReelsSetter;

        public Slot366FreeSpinsEndWorker(
              IFakeReelsController fakeReelsController,
              IMultiModeSlotSwitcher slotSwitcher,
              Slot366ParamsConfig paramsConfig,
              ISlot366ViewReelsSetter viewReelsSetter)
        {
            _fakeReelsController = fakeReelsController;
            _slotSwitcher = slotSwitcher;
            _paramsConfig = paramsConfig;
            _viewReelsSetter = viewReelsSetter;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _fakeReelsController.UpdateFakeReels();
            await _slotSwitcher.SwitchAsync(_paramsConfig.RegularEngineIndex, token);
            // This runs after the awaited switch and uses the same config index, so the view reels
            // are set for the engine that has just become active.
            _viewReelsSetter.SetViewReels(_paramsConfig.RegularEngineIndex);
        }
    }
}
