/*
 * Moves the game from normal play into a respin round. It sets the footer to busy respin mode,
 * announces the triggering win, resets the displayed win and waits for the start popup. It then
 * records won chests, hides scatters, switches to the current mode's EngineMode, clears the view
 * reels, refreshes the fake reels and runs the default respin processor with true.
 * RespinEvents.Start is sent last, only after all of that setup has finished.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Events;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366BeginReSpinsWorker :IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly IFakeReelsController _fakeReels;
        private readonly Slot366ScatterController _scatterController;
        private readonly Slot366ManualProgressionChangeProcessor _progressionChangeProcessor;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot366ViewReelsCleanerController _viewReelsCleaner;
        private readonly Slot366ReSpinProcessorsAggregator _processorsAggregator;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot366BeginReSpinsWorker(ISpinStopFooter footer, IMultiModeSlotSwitcher slotSwitcher,IReSpinsStartPopupController startPopupController, IFakeReelsController fakeReels,Slot366ScatterController scatterController,Slot366ManualProgressionChangeProcessor progressionChangeProcessor,  IEventAggregator eventAggregator,Slot366ViewReelsCleanerController viewReelsCleaner,
            Slot366ReSpinProcessorsAggregator processorsAggregator,ISlot366RespinsInfoProvider respinsInfoProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _startPopupController = startPopupController;
            _fakeReels = fakeReels;
            _scatterController = scatterController;
            _progressionChangeProcessor = progressionChangeProcessor;
            _eventAggregator = eventAggregator;
            _viewReelsCleaner = viewReelsCleaner;
            _processorsAggregator = processorsAggregator;
            _respinsInfoProvider = respinsInfoProvider;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            // The triggering spin's WinAmount is announced while the displayed win is reset to
            // zero. The async send is not awaited, so the popup does not wait for it.
            _eventAggregator.SendMessage(new SlotEvents.Win(_responseProvider.Current.WinAmount));
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(0));
            await _startPopupController.ShowPopupAsync(token);
            
            // Won chests are recorded right after the popup closes, before scatters are hidden and
            // engines switch.
            _progressionChangeProcessor.SetWonChests();

            _scatterController.HideAllScatters();
            int engineMode = _respinsInfoProvider.GetCurrentMode().EngineMode;
            // The switch uses EngineMode from the respins info, which differs from the Mode field
            // that the other workers use to look up RespinModes.
            await _slotSwitcher.SwitchAsync(engineMode, token);
            
            // View reels are cleaned and fake reels refreshed only after the switch has completed.
            _viewReelsCleaner.CleanViewReels();

            _fakeReels.UpdateFakeReels();
            // The processor registered under string.Empty is called with true. The per-respin
            // worker calls it with false.
            await _processorsAggregator.GetProcessor(string.Empty).ProcessAsync(true,token);

            _eventAggregator.SendMessage<RespinEvents.Start>();
        }
    }
}
