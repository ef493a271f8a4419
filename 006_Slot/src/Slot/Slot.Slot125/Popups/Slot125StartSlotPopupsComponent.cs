/*
 * Shows slot 125's start popup and bet selection popup. This happens once when the game first
 * reaches idle (if the restored spin was neither bonus nor scatter), on each "pt" button click,
 * and after a bonus is canceled with no free spins left. Initialize must run first: it creates the
 * popup controller and hooks the button and the state machine events. One cancellation token
 * source is shared by all flows and canceled in Dispose, and the resulting cancellation exceptions
 * are swallowed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot125.Popups
{
    /// <summary>
    /// Start slot popups component for game 125
    /// Shows bet selection popup after bonus cancel if no free spins are left
    /// Provides showing popups with pressing 'pt' button
    /// </summary>
    internal class Slot125StartSlotPopupsComponent : ListenerSlotComponent, IListener<BonusCanceled>
    {
        /// <summary>
        /// Protected so subclasses can build pay tables differently when they override
        /// CreateBetSelectionPopup.
        /// </summary>
        protected readonly IDenominationHelper DenominationHelper;

        /// <summary>
        /// Shared by every popup flow and canceled only in Dispose, so once canceled, every later
        /// flow stops at once.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Set on the first InitGame entry. It stays false until then, in which case reaching idle
        /// shows nothing.
        /// </summary>
        private bool _isEnabled;

        private AbstractButtonNode _popupButton;
        private SoundPlayerNode _popupButtonSound;

        private SlotPopupController _slotPopupController;

        public Slot125StartSlotPopupsComponent(IDenominationHelper denominationHelper)
        {
            DenominationHelper = denominationHelper;
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);

            _popupButtonSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("feature_ui_button_sound").ExtractSound();
            _popupButton = MachineEnvironment.SlotScene.FindById<AbstractButtonNode>("pt_button");
            _popupButton.Clicked += OnShowPopupButtonClicked;
            // Both state machine handlers unsubscribe themselves on their first call, so they
            // react only to the initial game start.
            GameStateMachine.InitToIdle.Triggered += ToIdleOnTriggered;

            GameStateMachine.InitGame.ParamedEntering += InitGameOnParamedEntering;
        }

        public async void Handle(BonusCanceled e)
        {
            // If free spins remain after the bonus cancel, no popup is shown. Otherwise bet
            // selection opens with the idle animation.
            if (MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.FreeSpins.Count > 0)
            {
                return;
            }

            try
            {
                await ShowBetSelectionPopup(true, _cancellationTokenSource.Token);
            }
            catch (OperationCanceledException) { }
        }

        private void InitGameOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntering;
            // Decided from the current restored spin. A bonus or scatter state suppresses the
            // automatic popups at idle.
            _isEnabled = !current.IsBonus && !current.IsScatter; // #34063 disable popup in scatter
        }

        private void OnShowPopupButtonClicked()
        {
            _popupButtonSound.PlaySound();
            ShowPopups(false);
        }

        private void ToIdleOnTriggered(Event e)
        {
            GameStateMachine.InitToIdle.Triggered -= ToIdleOnTriggered;

            if (_isEnabled)
            {
                ShowPopups(true);
            }
        }

        /// <summary>
        /// The popup scope from OpenPopup spans both popups. It is disposed even when cancellation
        /// ends the sequence early.
        /// </summary>
        private async void ShowPopups(bool onStart)
        {
            using (MachineEnvironment.EventAggregator.OpenPopup())
            {
                try
                {
                    if (onStart)
                    {
                        // The start popup appears only on the idle trigger. A button press goes
                        // straight to bet selection with the current bet highlighted.
                        await ShowStartSlotPopup().WithCancellation(_cancellationTokenSource.Token);
                    }

                    // Stops the sequence if cancellation arrived after the start popup finished,
                    // before the bet popup is created.
                    if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    await ShowBetSelectionPopup(onStart, _cancellationTokenSource.Token);
                }
                catch (OperationCanceledException) { }
            }
        }
        
        protected virtual async Task ShowStartSlotPopup()
        {
            // The awaiter gets one reference here, released in finally once the popup is shown or
            // showing fails. The same awaiter travels in the StartSlotPopup message, and the
            // method ends by awaiting its task.
            var awaiter = new Awaiter();
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new StartSlotPopup(awaiter, "start"));
            try
            {
                var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3.StartSlotPopup>(_cancellationTokenSource.Token);
                popup.Init("start");
                await _slotPopupController.ShowAsyncV3(popup);
            }
            finally
            {
                awaiter.Release();
            }
            await awaiter.Task;
        }

        protected virtual async Task<Slot125BetSelectionPopup> CreateBetSelectionPopup(bool showIdleAnimation, CancellationToken token)
        {
            var spinResponse = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            // Pay tables and offered bet ids both come from the restored start-game spin response.
            var payTables = DenominationHelper.GetDenominationPaytables(spinResponse);
            var betIds = spinResponse.GetDenominationFeature();
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot125BetSelectionPopup>(token);
            // A popup whose creation completed after cancellation is not initialized or shown.
            token.ThrowIfCancellationRequested();
            popup.PostInitialize(MachineEnvironment, payTables, betIds, showIdleAnimation);

            return popup;
        }

        private async Task ShowBetSelectionPopup(bool showIdleAnimation, CancellationToken token)
        {
            var popup = await CreateBetSelectionPopup(showIdleAnimation, token);
            // WithCancellation lets Dispose abandon the wait on a popup that is still open.
            await _slotPopupController.ShowAsyncV3(popup.SceneObject).WithCancellation(token);
        }

        public override void Dispose()
        {
            // Canceled before base disposal, so pending flows end with OperationCanceledException,
            // which the handlers catch.
            _cancellationTokenSource.Cancel();
            base.Dispose();
        }
    }
}
