/*
 * Runs the fast-spin button on the slot screen. If the remote assets are present it loads the
 * button scene, then switches between the spin and stop buttons and sends SpinButtonClicked or
 * StopButtonClicked through the event aggregator. Spin clicks are wired only while the game state
 * machine is idle, and stop clicks are wired except during autospin. A spin click checks the
 * balance, asks FastSpinConfirmationController, and only on a yes shows the stop button and sends
 * the event, which FastSpinDataProvider turns into its enabled flag. Both click handlers share one
 * lock, so they run one at a time.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.FastSpin.Ui;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;
using XLog;

namespace TelmeRia.Shared.Slot.FastSpin.Controllers
{
    public class FastSpinButtonController : ControllerBase,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.End>,
        IListener<ReelsEvents.Accelerate>,
        IListener<ReelsEvents.Stop>,
        IListener<SlotEvents.OutOfCoinsPopup>
    {
        private readonly IGameSession _gameSession;
        private readonly GameFeatureManager _featureManager;
        private readonly FastSpinConfirmationController _confirmationController;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly IUiControlFactory _controlFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRemoteLazyAssetsCommander _lazyAssetsCommander;

        private readonly ResponseState<SpinResponse> _idleState;

        /// <summary>
        /// Both click handlers take this lock with WaitIfLocked. A stop click that arrives during a
        /// spin confirmation waits for it to finish instead of interleaving with it.
        /// </summary>
        private readonly LockWithCancellation _spinHandlerLock = new LockWithCancellation();

        public FastSpinButtonSceneUiControl ButtonScene { get; private set; }
        /// <summary>
        /// ShowSpinButton sets this to true. ShowStopButton, HideButtons and GrayedOutSpinButton
        /// set it to false.
        /// </summary>
        public bool IsFastSpinButtonDisplays { get; private set; }

        public FastSpinButtonController(
            IGameSession gameSession,
            GameFeatureManager featureManager,
            FastSpinConfirmationController confirmationController,
            FastSpinDataProvider fastSpinDataProvider,
            IUiControlFactory controlFactory,
            IEventAggregator eventAggregator,
            IRemoteLazyAssetsCommander lazyAssetsCommander,
            Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine)
        {
            _gameSession = gameSession;
            _featureManager = featureManager;
            _confirmationController = confirmationController;
            _fastSpinDataProvider = fastSpinDataProvider;
            _controlFactory = controlFactory;
            _eventAggregator = eventAggregator;
            _lazyAssetsCommander = lazyAssetsCommander;

            _eventAggregator.AddListener(this);

            // These hooks are attached before OnInitializeAsync creates ButtonScene. If the idle
            // state is entered before then, nothing is attached, which is why every add and remove
            // helper checks for null.
            _idleState = stateMachine.GetIdle();
            _idleState.Entering += AddStartButtonHandlers;
            _idleState.Exited += RemoveStartButtonHandlers;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // If the assets are missing, the method logs and returns with ButtonScene still
                // null. The event handlers then return early, and the public button methods must
                // not be called.
                var isResourceAvailable = await _lazyAssetsCommander.IsAvailableResource<FastSpinButtonSceneUiControl>(RemoteAssetsType.FastSpin);
                if (!isResourceAvailable)
                {
                    Log.Error("Fast Spin assets is not downloaded");
                    return;
                }

                // Cancelling through DisposeToken ends up in the empty catch, so disposing during
                // loading ends initialization quietly.
                ButtonScene = await _controlFactory.CreateAndInitializeAsync<FastSpinButtonSceneUiControl>(DisposeToken);
                await ConfigureButtonView(ButtonScene);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private Task ConfigureButtonView(FastSpinButtonSceneUiControl buttonScene)
        {
            // Only the stop handler is attached here. The spin handler is attached each time the
            // idle state is entered.
            AddStopButtonHandlers();
           
            return Task.CompletedTask;
        }

        /// <summary>
        /// These methods dereference ButtonScene without a check, so they need it to exist. Each
        /// one hides one button before showing the other.
        /// </summary>
        public void ShowSpinButton()
        {
            IsFastSpinButtonDisplays = true;
            ButtonScene.StopSpinButton_Hide();
            ButtonScene.FastSpinButton_Show();
        }

        public void ShowStopButton()
        {
            IsFastSpinButtonDisplays = false;
            ButtonScene.FastSpinButton_Hide();
            ButtonScene.StopSpinButton_Show();
        }

        public void HideButtons()
        {
            IsFastSpinButtonDisplays = false;
            ButtonScene.StopSpinButton_Hide();
            ButtonScene.FastSpinButton_Hide();
        }

        public void GrayedOutSpinButton()
        { 
            IsFastSpinButtonDisplays = false;
            ButtonScene.GrayedOutSpinButton();
        }

        public void GrayedOutStopButton() => ButtonScene.GrayedOutStopButton();

        public void IdleSpinButton() => ButtonScene.IdleSpinButton();

        public void UpStopButton() => ButtonScene.UpStopButton();

        public void UpSpinButton() => ButtonScene.UpSpinButton();

        public void HighlightStopButton() => ButtonScene.HighlightStopButton();

        /// <summary>
        /// This is an event handler, hence async void. The catch swallows cancellation so it does
        /// not escape as an unhandled exception.
        /// </summary>
        private async void FastSpinButtonClicked()
        {
            try
            {
                using (await _spinHandlerLock.ExecuteWithCancellationAsync(ExecuteLockType.WaitIfLocked))
                {
                    // Example: a balance of 500 against a minimum of 1000 shows the out-of-coins
                    // popup and returns without asking for confirmation.
                    if (_gameSession.ServerBalance.Balance < _featureManager.MinFeatureValue)
                    {
                        await RaiseOutOfCoinsAsync();
                        return;
                    }
                    // A false result, from cancel, back navigation or a popup that was never
                    // created, leaves the buttons as they were.
                    var confirmationResult = await _confirmationController.ConfirmAsync(DisposeToken);

                    if (!confirmationResult)
                    {
                        return;
                    }
                    
                    // The spin button is reset to up before it is swapped for the stop button. The
                    // event that follows makes the data provider set its flag.
                    UpSpinButton();
                    ShowStopButton();

                    _eventAggregator.SendMessage<FastSpinEvents.SpinButtonClicked>();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Besides clicks, the out-of-coins handler also calls this to turn fast spin off.
        /// </summary>
        private async void StopSpinButtonClicked()
        {
            try
            {
                using (await _spinHandlerLock.ExecuteWithCancellationAsync(ExecuteLockType.WaitIfLocked))
                {
                    UpStopButton();
                    ShowSpinButton();

                    _eventAggregator.SendMessage<FastSpinEvents.StopButtonClicked>();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Runs when the idle state is entering, so spin clicks reach the handler only while the
        /// game is waiting for a spin.
        /// </summary>
        private void AddStartButtonHandlers()
        {
            if (ButtonScene != null)
            {
                ButtonScene.FastSpinButtonClick += FastSpinButtonClicked;
            }
        }

        private void AddStopButtonHandlers()
        {
            if (ButtonScene != null)
            {
                ButtonScene.StopSpinButtonClick += StopSpinButtonClicked;
            }
        }

        private void RemoveStartButtonHandlers()
        {
            if (ButtonScene != null)
            {
                ButtonScene.FastSpinButtonClick -= FastSpinButtonClicked;
            }
        }

        private void RemoveStopButtonHandlers()
        {
            if (ButtonScene != null)
            {
                ButtonScene.StopSpinButtonClick -= StopSpinButtonClicked;
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// During autospin both buttons are grayed out and the stop handler is removed. The spin
        /// handler is left to the idle-state hooks.
        /// </summary>
        public void Handle(AutoSpinEvents.Start message)
        {
            if (ButtonScene == null)
            {
                return;
            }

            GrayedOutSpinButton();
            GrayedOutStopButton();

            RemoveStopButtonHandlers();
        }

        /// <summary>
        /// Restores both buttons to up and reattaches the stop handler. Pairing this with the Start
        /// handler keeps exactly one subscription.
        /// </summary>
        public void Handle(AutoSpinEvents.End message)
        {
            if (ButtonScene == null)
            {
                return;
            }

            UpSpinButton();
            UpStopButton();

            AddStopButtonHandlers();
        }

        /// <summary>
        /// While fast spin is off, the spin button is disabled when the reels accelerate and
        /// re-enabled when they stop. While it is on, both events leave the button alone.
        /// </summary>
        public void Handle(ReelsEvents.Accelerate message)
        {
            if (_fastSpinDataProvider.IsFastSpinFeatureEnabled || ButtonScene == null)
            {
                return;
            }
            
            ButtonScene.SpinButtonDisabled = true;
        }

        public void Handle(ReelsEvents.Stop message)
        {
            if (_fastSpinDataProvider.IsFastSpinFeatureEnabled || ButtonScene == null)
            {
                return;
            }
            
            ButtonScene.SpinButtonDisabled = false;
        }

        /// <summary>
        /// An out-of-coins popup, from here or from elsewhere, turns an active fast spin off
        /// through the same path as a stop click.
        /// </summary>
        public void Handle(SlotEvents.OutOfCoinsPopup message)
        {
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                return;
            }
            
            StopSpinButtonClicked();
        }

        private async Task RaiseOutOfCoinsAsync()
        {
            // Awaiting awaiter.Task keeps this method, and the caller's lock, held until that task
            // completes.
            var awaiter = new Awaiter();
            awaiter.AddRef();

            _eventAggregator.SendMessage(new SlotEvents.OutOfCoinsPopup(awaiter, true));
            // PopupIsOpened and PopupIsClosed bracket the wait so other listeners know a popup is
            // on screen.
            _eventAggregator.SendMessage<SlotEvents.PopupIsOpened>();

            await awaiter.Task;

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        protected override void OnDispose()
        {
            _eventAggregator.RemoveListener(this);
            RemoveStopButtonHandlers();

            // ButtonScene stays null when the assets were missing, hence the null-conditional
            // dispose.
            ButtonScene?.Dispose();
        }
    }
}
