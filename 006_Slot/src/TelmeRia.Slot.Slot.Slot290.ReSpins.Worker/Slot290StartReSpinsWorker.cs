/*
 * Enters re-spins mode. It announces the start, puts the character in its re-spin idle state and
 * switches the counter and paytable to re-spins. It then refreshes the fake reels, loads the
 * footer win amount and counters from the current spin response and changes the background.
 * Finally it switches the multi-engine slot to the configured re-spins engine and processes the
 * icon feature, with all steps running in this fixed order.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Config.Switcher;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290StartReSpinsWorker : IWorker
    {
        private readonly IFooterWinAmountController _footerWinAmount;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot290CharacterController _characterController;
        private readonly Slot290CounterController _counterController;
        private readonly Slot290IconFeatureProcessor _processor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot290SwitcherConfig _switcherConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot290PaytableControler _paytableControler;

        public Slot290StartReSpinsWorker(
            IFooterWinAmountController footerWinAmount,
            IFakeReelsController fakeReelsController,
            Slot290CounterController counterController,
            IResponseProvider<SpinResponse> responseProvider,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot290SwitcherConfig switcherConfig,
            IEventAggregator eventAggregator,
            Slot290PaytableControler paytableControler,
            Slot290IconFeatureProcessor processor,
            Slot290CharacterController characterController)
        {
            _footerWinAmount = footerWinAmount;
            _fakeReelsController = fakeReelsController;
            _counterController = counterController;
            _responseProvider = responseProvider;
            _slotSwitcher = slotSwitcher;
            _switcherConfig = switcherConfig;
            _eventAggregator = eventAggregator;
            _paytableControler = paytableControler;
            _processor = processor;
            _characterController = characterController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The Start message goes out before any of the UI updates below.
            _eventAggregator.SendMessage<Start>();
            _characterController.ProcessCharacter("rs_idle_1");
            _counterController.ReSpinsState();
            _paytableControler.Update();
            
            _fakeReelsController.UpdateFakeReels();
            // The response's free-spins amount is shown as the footer win amount, cast to long.
            _footerWinAmount.SetAmount((long)_responseProvider.Current.FreeSpinsAmount);
            _counterController.UpdateReSpins(_responseProvider.Current.ReSpinCount);
            // When the response has no ascending re-spin count feature, the current spin number
            // defaults to 1.
            _counterController.UpdateCurrentSpins(_responseProvider.Current.GetAscendingReSpinCountFeature()?.CurrentReSpinNumber ?? 1);
            _eventAggregator.SendMessage<Slot290Events.ChangeBackgroundReSpins>();
            // The background change is sent before the switch. The icon feature is processed only
            // after the switch finishes, so if the switch throws or is cancelled, ProcessFeature
            // does not run.
            await _slotSwitcher.SwitchAsync(_switcherConfig.ReSpinsEngineIndex, token);
            _processor.ProcessFeature();
        }
    }
}
