/*
 * Closes the free-spins round and returns to regular play. It clears overlapping icons and
 * re-rolls the visible reel icons, removes the walking icons and switches the slot back to regular
 * mode. It then refreshes spin progress, reports the free-spins total as a win event and signals
 * the genie that features ended. Every step is synchronous, so the worker returns a completed
 * task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Progress;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins
{
    internal class Slot348EndFreeSpinsWorker : IWorker
    {
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly Slot348SpinProgressComponent _spinProgressComponent;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot348WalkingIconsController _iconsController;
        private readonly ISlotSwitcherController _switcherController;
        private readonly Slot348GenieController _genieAnimController;
        private readonly Slot348ReelsModifier _viewReelsModifier;
        private readonly IEventAggregator _eventAggregator;

        public Slot348EndFreeSpinsWorker(
            Slot348SpinProgressComponent spinProgressComponent,
            ISlotSwitcherController switcherController,
            Slot348WalkingIconsController iconsController,
            Slot348ReelsModifier viewReelsModifier,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            ReelEngineOverlappingIconsController overlappingIconsController,
            Slot348GenieController genieAnimController)
        {
            _spinProgressComponent = spinProgressComponent;
            _switcherController = switcherController;
            _iconsController = iconsController;
            _viewReelsModifier = viewReelsModifier;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _overlappingIconsController = overlappingIconsController;
            _genieAnimController = genieAnimController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _overlappingIconsController.Clear();
            // Before the switch back, every icon on the first engine's grid except the high icon
            // is replaced with a random regular icon.
            _viewReelsModifier.ModifyAllIconsOnReels();
            // Clearing the walking icon list here lets the next free-spins round create fresh
            // icons, since creation is skipped while the list is non-empty.
            _iconsController.RemoveIcons();
            _switcherController.SwitchToRegular();
            _spinProgressComponent.UpdateProgress();
            double amount = _responseProvider.Current.FreeSpinsAmount;
            // The win is the truncated long value and the currency is the raw double. For example,
            // 1234.7 gives win 1234 and currency 1234.7.
            _eventAggregator.SendMessage(new SlotEvents.Win(win: (long) amount, winCurrency: amount));
            _genieAnimController.OnFeaturesEnd();
            return Task.CompletedTask;
        }
    }
}
