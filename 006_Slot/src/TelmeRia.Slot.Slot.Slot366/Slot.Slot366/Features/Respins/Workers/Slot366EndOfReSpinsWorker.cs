/*
 * Ends a respin round and returns the slot to regular play. It first sets the footer to busy stop,
 * disables social jackpot anticipation and re-enables the game-field grids. It then broadcasts the
 * respin end and the final win, waits HighlightDelay and shows the end popup. Only after the popup
 * closes does it clear the buy-bonus flag, clean up the respin processors, switch back to the
 * regular engine and return the footer to idle spin.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Monosyne;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366EndOfReSpinsWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait between announcing the win and showing the end popup.
        /// </summary>
        private const int HighlightDelay = 1000;

        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IFakeReelsController _fakeReels;
        private readonly IReSpinsEndPopupController _reSpinsEndController;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly IResponseProvider<Slot366MaasSpinModel> _responseProvider;
        private readonly Slot366ReSpinProcessorsAggregator _processorsAggregator;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly Slot366GameFieldController _gameFieldController;
        private readonly MaasDefaultBetManager _maasDefaultBetManager;

        public Slot366EndOfReSpinsWorker(IEventAggregator eventAggregator, ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher, IFakeReelsController fakeReels,
            IReSpinsEndPopupController reSpinsEndController, Slot366ParamsConfig paramsConfig,
            IResponseProvider<Slot366MaasSpinModel> responseProvider,
            Slot366ReSpinProcessorsAggregator processorsAggregator,
            ISocialJackpotItemAnticipationController socialJackpotController,
            Slot366GameFieldController gameFieldController, MaasDefaultBetManager maasDefaultBetManager)
        {
            _eventAggregator = eventAggregator;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _fakeReels = fakeReels;
            _reSpinsEndController = reSpinsEndController;
            _paramsConfig = paramsConfig;
            _responseProvider = responseProvider;
            _processorsAggregator = processorsAggregator;
            _socialJackpotController = socialJackpotController;
            _gameFieldController = gameFieldController;
            _maasDefaultBetManager = maasDefaultBetManager;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            _socialJackpotController.Disable();
            _gameFieldController.EnableGrids();

            _eventAggregator.SendMessage<RespinEvents.End>();
            // Unlike the begin worker, the displayed win is set to the round's WinAmount, not
            // zero. This async send is not awaited either.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.WinAmount));
            _eventAggregator.SendMessage(new SlotEvents.Win(_responseProvider.Current.WinAmount));
            await GameTimer.Wait(HighlightDelay, token: token);
            await _reSpinsEndController.ShowPopupAsync(token);
            // The buy-bonus flag is cleared only after the end popup, so it stays set for the
            // whole round.
            _maasDefaultBetManager.IsBuyBonusFeatureActive = false;
            // Processor cleanup runs before the switch back, while the respin engines are still
            // the active ones.
            _processorsAggregator.Cleanup();
            // The target comes from RegularEngineIndex in config, not from the respins info.
            await _slotSwitcher.SwitchAsync(_paramsConfig.RegularEngineIndex, token);
            _fakeReels.UpdateFakeReels();
            // The footer leaves respin mode only after the engines and fake reels are back to
            // regular.
            _footer.SetReSpinMode(false);
            _footer.ToIdleSpin();
        }
    }
}
