/*
 * Runs the entry sequence into the re-spin feature as a single worker. It puts the footer into a
 * busy, re-spin state and shows the start popup. It then prepares the locked zones, the top wheel,
 * the reels and the fake reels, switches the slot to the re-spin mode and hands control to the
 * re-spin processor. The win meter is cleared only on the first re-spin, and the accumulated
 * free-spin win is put back on the footer when free spins are present. Each step is awaited in
 * turn, so the processor starts only after the popup and the slot switch have finished.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Switcher;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers
{
    internal class Slot354BeginReSpinsWorker : IWorker
    {
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProvider;
        private readonly ISpinStopFooter _footer;
        private readonly Slot354SlotSwitcher _slotSwitcher;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly Slot354ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot354ReSpinCounterController _reSpinsCounterController;
        private readonly IFakeReelsController _fakeReels;
        private readonly ISlot354ReSpinProcessor _reSpinProcessor;
        private readonly Slot354SlotSwitcherConfig _slotSwitcherConfig;
        private readonly ICondition _isFirstReSpin;
        private readonly Slot354LockedZonesController _lockedZonesController;
        private readonly Slot354TopWheelController _topWheelController;
        private readonly IEventAggregator _eventAggregator;

        public Slot354BeginReSpinsWorker(
            IReSpinsStartPopupController startPopupController, 
            IResponseProvider<Slot354MaasSpinModel> responseProvider,
            ISpinStopFooter footer,
            Slot354SlotSwitcher slotSwitcher,
            Slot354ReSpinReelStateController reSpinsReelStateController,
            Slot354ReSpinCounterController reSpinsCounterController,
            IFakeReelsController fakeReels,
            ISlot354ReSpinProcessor reSpinProcessor,
            Slot354SlotSwitcherConfig slotSwitcherConfig,
            IConditionProvider conditionProvider, 
            Slot354LockedZonesController lockedZonesController,
            Slot354TopWheelController topWheelController,
            IEventAggregator eventAggregator)
        {
            _startPopupController = startPopupController;
            _responseProvider = responseProvider;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _reSpinsReelStateController = reSpinsReelStateController;
            _reSpinsCounterController = reSpinsCounterController;
            _fakeReels = fakeReels;
            _reSpinProcessor = reSpinProcessor;
            _slotSwitcherConfig = slotSwitcherConfig;
            _lockedZonesController = lockedZonesController;
            _topWheelController = topWheelController;
            _eventAggregator = eventAggregator;
            // The condition is looked up once by its key at construction, but it is evaluated anew
            // on each DoWorkAsync call.
            _isFirstReSpin = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
           _footer.ToBusyStop();
           _footer.SetReSpinMode(true);
           
           // Only the first re-spin clears the footer win; later entries keep the amount already
           // shown.
           if (_isFirstReSpin.IsSatisfied())
           {
               _footer.ResetWin();
           }
           
           // The setup steps below wait for the popup; a cancelled token stops the sequence before
           // any zone or wheel is initialized.
           await _startPopupController.ShowPopupAsync(token);
           _lockedZonesController.InitializeLockedZones();
           // Initialize rebuilds the top wheel's cached text and jackpot node lists and shows the
           // wheel, so it has to run before PlayTopWheelAnimationAsync reads those lists.
           _topWheelController.Initialize();
           _reSpinsReelStateController.CleanReels();
           // The Start event is sent after the reels are cleaned, so listeners see cleared reels.
           _eventAggregator.SendMessage<Start>();
           _fakeReels.UpdateFakeReels();

           // With a free-spin total above zero, the footer shows the accumulated free-spin win;
           // with zero, the value left by the earlier steps stays.
           if (_responseProvider.Current.TotalFreeSpinCount > 0)
           {
               _footer.SetWin(_responseProvider.Current.FreeSpinAccumulatedWin);
           }

           // The counter is taken from the current spin response before the mode switch and before
           // processing begins.
           _reSpinsCounterController.SetCounter(_responseProvider.Current.ReSpinCount);
           await _slotSwitcher.SwitchAsync(_slotSwitcherConfig.ReSpinSlotMode, token);
           // Processing starts only after SwitchAsync has completed.
           await _reSpinProcessor.ProcessAsync(token, false);
        }
    }
}
