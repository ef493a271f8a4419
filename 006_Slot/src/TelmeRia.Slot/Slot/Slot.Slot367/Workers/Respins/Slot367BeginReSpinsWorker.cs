/*
 * Runs the entry into the respin feature, from footer setup through the lion roar and sticky icon
 * reveal. First it puts the footer in a busy respin state and initializes the lions. It then runs
 * the start popup and a delayed switch to the respin reel engine at the same time, so the reels
 * change behind the popup. Only after both finish does the lion stage start. The current spin
 * response's respin mode picks one lion, or for BothLions the left side in full and then the
 * right.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot367.Workers.Respins
{
    public class Slot367BeginReSpinsWorker: IWorker
    {
        /// <summary>
        /// Wait before the engine switch starts, passed to GameTimer.Wait together with the frame
        /// pulse.
        /// </summary>
        private const int Delay = 1050;
        /// <summary>
        /// Wait before each sticky reveal, so that the reveal starts partway into the lion roar
        /// running alongside it.
        /// </summary>
        private const int StickyRevealDelay = 1000;

        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly IFakeReelsController _fakeReels;
        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly Slot367LionsController _lionsController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly Slot367SwitcherConfig _switcherConfig;
        private readonly Slot367ReSpinReelStateController _reelStateController;
        private readonly ISlot367StickyIconProcessor _stickyIconProcessor;
        private readonly Slot367ReSpinCounterController _reSpinsCounterController;

        public Slot367BeginReSpinsWorker(
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            IReSpinsStartPopupController startPopupController,
            IFakeReelsController fakeReels,
            Slot367LionsController lionsController,
            Slot367SwitcherConfig switcherConfig,
            IEventAggregator eventAggregator,
            IFramePulse framePulse,
            Slot367ReSpinReelStateController reelStateController,
            ISlot367StickyIconProcessor stickyIconProcessor,
            Slot367ReSpinCounterController reSpinsCounterController,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider)
        {
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _startPopupController = startPopupController;
            _fakeReels = fakeReels;
            _lionsController = lionsController;
            _switcherConfig = switcherConfig;
            _eventAggregator = eventAggregator;
            _framePulse = framePulse;
            _reelStateController = reelStateController;
            _stickyIconProcessor = stickyIconProcessor;
            _reSpinsCounterController = reSpinsCounterController;
            _maasResponseProvider = maasResponseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            _footer.SetReSpinMode(true);
            // The lions are set up before the first await, so their state is ready before any roar
            // call below.
            _lionsController.InitializeState(true);

            // Both tasks must complete before the lion stage. The slot switch can take longer or
            // shorter than the popup, and WhenAll waits for whichever ends last.
            await Task.WhenAll(
                SwitchSlotWithDelayAsync(token),
                _startPopupController.ShowPopupAsync(token));
            
            // BothLions plays the two sides one after the other. The right side uses
            // ShowStickyForRightAfterLeftAsync, which runs only once the left roar and its reveal
            // have both finished.
            if(_maasResponseProvider.Current.RespinMode == Slot367RespinMode.BothLions)
            {
                // The left roar and the full sticky reveal run together; the reveal starts after
                // StickyRevealDelay.
                await Task.WhenAll(_lionsController.GetLionRoarActions(token, Slot367RespinMode.LeftLion, true), RevealStickyWithDelayAsync(token));
                await Task.WhenAll(_lionsController.GetLionRoarActions(token, Slot367RespinMode.RightLion, true), ShowValuesForRightWithDelayAsync(token));
            }
            else
            {
                // With a single-lion mode, the mode itself is passed through, so that lion roars
                // along with the same sticky reveal used for the left side above.
                await Task.WhenAll(_lionsController.GetLionRoarActions(token, _maasResponseProvider.Current.RespinMode, true), RevealStickyWithDelayAsync(token));
            }

        }

        private async Task RevealStickyWithDelayAsync(CancellationToken token)
        {
            await GameTimer.Wait(StickyRevealDelay, _framePulse, token);
            await _stickyIconProcessor.RevealStickyIconsAsync(false, token);
        }
        
        private async Task ShowValuesForRightWithDelayAsync(CancellationToken token)
        {
            await GameTimer.Wait(StickyRevealDelay, _framePulse, token);
            await _stickyIconProcessor.ShowStickyForRightAfterLeftAsync(token);
        }

        /// <summary>
        /// The win is reset and the reels are cleaned before the engine switch, so the respin
        /// engine starts empty. The counter is shown with the current ReSpinCount. The start event
        /// goes out only after SwitchAsync completes, and sticky icons are added last, with the
        /// flag set to true.
        /// </summary>
        private async Task SwitchSlotWithDelayAsync(CancellationToken token)
        {
            await GameTimer.Wait(Delay, _framePulse, token);
            _footer.ResetWin();
            _reelStateController.CleanReels();
            _fakeReels.UpdateFakeReels();
            _reSpinsCounterController.Show();
            _reSpinsCounterController.SetCounter(_maasResponseProvider.Current.ReSpinCount);
            await _slotSwitcher.SwitchAsync(_switcherConfig.ReSpinsEngineIndex, token);
            // This send is not awaited, so the background change does not delay the start event or
            // the sticky icons.
            _eventAggregator.SendMessageAsync<Slot290Events.ChangeBackgroundReSpins>();
            _eventAggregator.SendMessage<Start>();
            await _stickyIconProcessor.AddStickyIconsAsync(true, token);

        }
    }
}
