/*
 * Closes a re-spin round and returns the machine to its regular engine. The worker announces the
 * end with an event, shows the end popup, resets the character and footer, reports the win,
 * credits the session, switches game mode and paytable, and refreshes the fake reels. It then
 * clears all sticky icon, synchronization and reel state before switching slots. Win values are
 * read from the current response before the slot switch, and the holders are emptied only after
 * the popup and footer updates.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Config.Switcher;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.FakeReels;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290EndReSpinsWorker : IWorker
    {
        private readonly Slot290JackpotIconsHolder _jackpotIconsHolder;
        private readonly Slot290IconIdleSynchronizer _synchronizer;
        private readonly Slot290StickyIconsHolder _iconHolder;
        private readonly Slot290NodeIdleEventObserver _eventObserver;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly ISpinStopFooter _spinStopFooter;

        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IReSpinsEndPopupController _reSpinsEndController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameSession _gameSession;
        private readonly IFooterWithTotalWin _footerWithTotalWinController;

        private readonly Slot290SwitcherConfig _switcherConfig;
        private readonly Slot290PaytableControler _paytableControler;
        private readonly Slot290ReSpinsSlotHolder _slotHolder;
        private readonly IFooterWinAmountController _footerWithTotalWinSumController;

        private readonly Slot290ReSpinsReelsCleaner _cleaner;
        private readonly Slot290CharacterStateHolder _characterStateHolder;

        public Slot290EndReSpinsWorker(
            Slot290JackpotIconsHolder jackpotIconsHolder,
            Slot290IconIdleSynchronizer synchronizer,
            Slot290StickyIconsHolder iconHolder,
            Slot290NodeIdleEventObserver eventObserver,
            IEventAggregator eventAggregator,
            IFakeReelsController fakeReelsController,
            ISpinStopFooter spinStopFooter,
            IMultiModeSlotSwitcher slotSwitcher,
            IReSpinsEndPopupController reSpinsEndController,
            IResponseProvider<SpinResponse> responseProvider,
            IGameSession gameSession,
            Slot290SwitcherConfig switcherConfig,
            Slot290PaytableControler paytableControler,
            Slot290ReSpinsSlotHolder slotHolder,
            IFooterWinAmountController footerWithTotalWinSumController,
            Slot290ReSpinsReelsCleaner cleaner,
            Slot290CharacterStateHolder characterStateHolder,
            IFooterWithTotalWin footerWithTotalWinController
        )
        {
            _jackpotIconsHolder = jackpotIconsHolder;
            _synchronizer = synchronizer;
            _iconHolder = iconHolder;
            _eventObserver = eventObserver;
            _eventAggregator = eventAggregator;
            _fakeReelsController = fakeReelsController;
            _spinStopFooter = spinStopFooter;

            _slotSwitcher = slotSwitcher;
            _reSpinsEndController = reSpinsEndController;
            _responseProvider = responseProvider;
            _gameSession = gameSession;
            _switcherConfig = switcherConfig;
            _paytableControler = paytableControler;
            _slotHolder = slotHolder;
            _footerWithTotalWinSumController = footerWithTotalWinSumController;
            _cleaner = cleaner;
            _characterStateHolder = characterStateHolder;
            _footerWithTotalWinController = footerWithTotalWinController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Subscribers receive End before any popup or footer change below.
            _eventAggregator.SendMessage<End>();
            
            // The footer is optional here: both footer state changes are skipped when no slot
            // footer is attached. The busy state spans the popup and the updates that follow.
            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToBusySpin();
            }
            // Awaited, so nothing below runs until the popup finishes. Cancellation here stops the
            // sequence before any coins are added.
            await _reSpinsEndController.ShowPopupAsync(token);
         
            _characterStateHolder.ToBaseGameIdle1();
            _footerWithTotalWinSumController.Reset();

            // The footer shows the free-spins amount when the response carries any free spins, and
            // the collapsing win otherwise. Example: FreeSpins.Count 2 with FreeSpinsAmount 500
            // shows 500, while Count 0 with CollapsingWinAmount 1200 shows 1200.
            _footerWithTotalWinController.SetWin(
                _responseProvider.Current.FreeSpins.Count > 0 ?
                    (long)_responseProvider.Current.FreeSpinsAmount : 
                    _responseProvider.Current.CollapsingWinAmount
            );
            
            // The session is credited with the collapsing win in both cases, whichever value the
            // footer shows.
            _gameSession.AddToCoinsFromSlot(_responseProvider.Current.CollapsingWinAmount);
            // Game mode here and the slot switch at the end both use RegularEngineIndex, so the
            // two agree.
            _slotHolder.SetGameMode(_switcherConfig.RegularEngineIndex);
            _paytableControler.Disable();
            
            _fakeReelsController.UpdateFakeReels();

            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToIdleSpin();
            }
            
            // Teardown empties the observer's node, the synchronizer, the icon holder, the reels
            // and the jackpot holder, so the next re-spin round starts with none of this round's
            // icons.
            _eventObserver.UpdateObservableNode(null);
            _synchronizer.ClearItems();
            _iconHolder.ClearAll();
            _cleaner.ClearReels();
            _jackpotIconsHolder.RemoveAllIcons();
            
            // Runs last, so the regular engine takes over only after all re-spin state has been
            // cleared.
            await _slotSwitcher.SwitchAsync(_switcherConfig.RegularEngineIndex, token);
        }
    }
}
