/*
 * Drives slot 253's jackpots around its re-spin feature. Initialize fills the jackpot panel from
 * the data provider and the slot scene, then listens to reel stops and to each jackpot item's Won
 * event. Subscribe listens to the state machine's Stop state. While the previous response still
 * has re-spins, a reel whose visible icons are all cash icons lights its gem, and every stop
 * refreshes the jackpot animations and re-spin lights. A won jackpot is recorded as the last
 * jackpot. If no re-spins were running, the win is also updated and the jackpot popup is shown
 * before the item is recalculated and the record is cleared.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Linq;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Components.CashIcons;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot253.Footer;
    using TelmeRia.Slot.Slot.Slot253.Respin;

    public class Slot253JackpotComponent : SlotComponent
    {
        private readonly ICashIconConfig                                   _config;
        private readonly IMultiReelEngine?                                 _engine;
        private readonly ISlot253WinUpdater?                               _updater;
        private readonly IGemController?                                   _gemController;
        private readonly IJackpotAnimationManager?                         _manager;
        private readonly ISlotSceneProvider?                               _sceneProvider;
        private readonly IJackpotDataProvider?                             _dataProvider;
        private readonly IGameStateMachine<SpinResponse>?                 _stm;
        private readonly ILastJackpotWonProvider?                          _lastJackpot;
        private readonly IResponseProvider<SpinResponse>?                 _response;
        private readonly IRespinLightsController?                          _lightsController;
        private readonly ISlot253RespinController?                         _respinController;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _panel;

        /// <summary>
        /// Set by the first jackpot Won handled after a stop and cleared again in OnStop. Because
        /// OnJackpotWon returns early while it is set, at most one jackpot is recorded and shown
        /// per stop.
        /// </summary>
        private bool _wasJackpotWon;

        public Slot253JackpotComponent(
            IJackpotDataProvider dataProvider,
            IJackpotPanel<Slot253JackpotPanelItem> panel,
            ICashIconConfig config,
            IResponseProvider<SpinResponse>? response,
            IMultiReelEngine? engine,
            ISlotSceneProvider? sceneProvider,
            ILastJackpotWonProvider? lastJackpot,
            IRespinLightsController? lightsController,
            IJackpotAnimationManager? manager,
            IGemController? gemController,
            ISlot253RespinController? respinController,
            IGameStateMachine<SpinResponse>? stm,
            ISlot253WinUpdater? updater)
        {
            _stm               = stm;
            _panel             = panel;
            _engine            = engine;
            _config            = config;
            _manager           = manager;
            _updater           = updater;
            _response          = response;
            _lastJackpot       = lastJackpot;
            _dataProvider      = dataProvider;
            _gemController     = gemController;
            _sceneProvider     = sceneProvider;
            _respinController  = respinController;
            _lightsController = lightsController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Each entry into the Stop state runs OnStop; Unsubscribe removes the same handler.
            _stm.GetStop().Entered += OnStop;
        }

        public override void Unsubscribe()
        {
            _stm.GetStop().Entered -= OnStop;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            // The panel items are built from the same data provider whose items are hooked below,
            // so the scene provider must already have a slot scene by the time Initialize runs.
            var items = new Slot253JackpotPanelBuilder(_dataProvider, _sceneProvider.SlotScene).Build();
            foreach (var item in items)
            {
                _panel.AddItem(item);
            }

            // The engine is optional; without it, no gem light is ever shown or hidden on reel
            // stops.
            if (_engine is not null)
            {
                _engine.ReelStopped += OnReelStopped;
            }

            foreach (var item in _dataProvider.Items)
            {
                item.Won += OnJackpotWon;
            }
        }

        /// <summary>
        /// Example: reel 2 stops showing only cash icon ids while the previous response has
        /// ReSpinCount 3, so ShowLight(2) is called. If one icon on that reel is not a cash icon,
        /// or ReSpinCount is 0, HideLight(2) is called instead.
        /// </summary>
        private void OnReelStopped(EngineInfo info, int reel)
        {
            if (IsReelFullOfCoins(reel) && _response.Previous.ReSpinCount > 0)
            {
                _gemController.ShowLight(reel);
                return;
            }

            _gemController.HideLight(reel);
        }

        private void OnStop()
        {
            // Resetting the flag here lets the first jackpot Won after this stop be handled again.
            _wasJackpotWon = false;
            _dataProvider.Update();

            // Animations and lights are refreshed only while the previous spin was part of a
            // re-spin round.
            if (_response.Previous.ReSpinCount > 0)
            {
                _manager.UpdateJackpotAnimations();
                _lightsController.ShowLights();
            }
        }

        /// <summary>
        /// Checks the current response's visible column for this reel against the config's cash
        /// icon ids. Enumerable.All returns true for an empty column, so a reel with no visible
        /// icons counts as full.
        /// </summary>
        private bool IsReelFullOfCoins(int reel)
        {
            return _response.Current.ViewReels[reel].All(x => _config.CashIconIds.Contains(x));
        }

        private void OnJackpotWon(IJackpotItem item)
        {
            if (_wasJackpotWon)
            {
                return;
            }

            // The last jackpot is recorded in both cases. In the re-spin case it is not cleared
            // here.
            _lastJackpot.SetJackpot(item.Id, item.WinAmount);

            // A jackpot won outside re-spins gets the full popup sequence. During re-spins only
            // the record above is made.
            if (_response.Previous.ReSpinCount == 0)
            {
                WonJackpotWithoutRespin(item);
            }

            // Set after the call because WonJackpotWithoutRespin is async void. It returns at its
            // first await, so the win update has already run, while the popup, recalculation and
            // clearing finish later.
            _wasJackpotWon = true;
        }

        /// <summary>
        /// Order matters: the base game win is updated first, then the popup is awaited. Only after
        /// the popup finishes is the same jackpot item, looked up again by id, recalculated with
        /// its multiplier and total bet, and the last-jackpot record cleared.
        /// </summary>
        private async void WonJackpotWithoutRespin(IJackpotItem item)
        {
            // Update win amount for base game
            _updater.UpdateWin();

            // Show jackpot popup. 
            await _respinController.ShowJackpotPopupAsync(item.Id);

            // Recalculate win amount for this jackpot
            _dataProvider.GetJackpotItemById(item.Id).Recalculate(item.Multiplier, 0, item.TotalBet);

            _lastJackpot.ClearJackpot();
        }

        public override void Deinitialize()
        {
            if (_engine is not null)
            {
                _engine.ReelStopped -= OnReelStopped;
            }

            // The data provider's item list is read again here, so this unhooks the handlers only
            // if it returns the same items that Initialize hooked.
            foreach (var item in _dataProvider.Items)
            {
                item.Won -= OnJackpotWon;
            }

            base.Deinitialize();
        }

        public override void Dispose()
        {
            // The panel is disposed here, not in Deinitialize. The null-conditional means a
            // missing panel is skipped.
            _panel?.Dispose();
            base.Dispose();
        }
    }
}
