/*
 * Shows the end-of-free-spins popup. The controller creates the popup, fills it with the current
 * spin response's free-spin count and win, shows it modally, and completes once the modal show
 * returns. When the popup reports it has opened, the controller drives the popup's state machine
 * through show, then idle or the back button (whichever comes first), then hide. It closes the
 * popup at the end. The popup class itself only turns the back-button click into an event and
 * forwards state-machine posts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot364.Popups
{
    internal class Slot364EndFreeSpinsPopup : Slot275EndFreeSpinsPopup
    {
        /// <summary>
        /// Null when the scene has no "back_button" node; both the subscribe and unsubscribe paths
        /// check for that.
        /// </summary>
        private readonly ButtonNode _backToGameButton;
        public Slot364EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
            _backToGameButton = _sceneObject.FindById<ButtonNode>("back_button");
        }

        public event Action BackToGameButtonPressed;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (_backToGameButton != null)
            {
                _backToGameButton.Clicked += OnBackToGameButtonPressed;
            }
        }

        private void OnBackToGameButtonPressed()
        {
            BackToGameButtonPressed?.Invoke();
        }

        /// <summary>
        /// Called once by the controller right after creation, so the count and win are set through
        /// the base setters before "show" is posted and before the modal show starts.
        /// </summary>
        public void SetFreeSpinsData(int count, double win)
        {
            SetFreeSpinCount(count);
            SetWinAmount(win);
            _sceneObject.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Posts the named event to the scene's state machine and returns that post's task, wrapped
        /// with the same token.
        /// </summary>
        public Task WaitStateAsync(string state, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        /// <summary>
        /// Unhooks the click handler before base disposal so the button no longer calls into this
        /// popup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_backToGameButton != null)
            {
                _backToGameButton.Clicked -= OnBackToGameButtonPressed;
            }
            base.Dispose(disposing);
        }
    }

    public class Slot364EndFreeSpinsPopupController : ControllerWithResultBase<Unit>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> _response;
        private Slot364EndFreeSpinsPopup _endPopup;

        /// <summary>
        /// Read anew on each use, so it follows whatever stage is current at that moment, not the
        /// one present at construction.
        /// </summary>
        private CancellationToken Token => _stageHolder.CurrentStage.StageCancellationToken;
        public Slot364EndFreeSpinsPopupController(IStageHolder stage, 
                                               ISlotUiControlFactory controlFactory, IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> response)
        {
            _controlFactory = controlFactory;
            _response = response;
            _stageHolder = stage;
        }
        /// <summary>
        /// A cancelled creation is swallowed and leaves _endPopup null; OnStart then returns at
        /// once and never calls Complete.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                _endPopup = await _controlFactory
                                    .CreateAndInitializeAsync<Slot364EndFreeSpinsPopup>(Token)
                                    .WithCancellation(Token);

                _endPopup.SetFreeSpinsData(_response.Current.TotalFreeSpins, _response.Current.FreeSpinsAmount);

            }
            catch (OperationCanceledException) { }
        }
        /// <summary>
        /// The opened handler is attached before showing so it is in place whenever the popup
        /// reports opened; Complete runs only after ShowModalPopupV3Async returns.
        /// </summary>
        protected override async void OnStart()
        {
            if (_endPopup == null)
            {
                return;
            }
            _endPopup.OnOpened += OnPopupOpened;
            var stage = _stageHolder.CurrentStage;
            await stage.Screen
                .ShowModalPopupV3Async(_endPopup, stage.StageCancellationToken);

            Complete(Unit.Nothing);

        }
        /// <summary>
        /// async void bridge from the parameterless OnOpened event to the task-based sequence
        /// below.
        /// </summary>
        private async void OnPopupOpened()
        {
            await PopupOpenedAsync();
        }
        private async Task PopupOpenedAsync()
        {
            try
            {
                Token.ThrowIfCancellationRequested();
                
                await _endPopup.WaitStateAsync("show", Token);

                // Task.WhenAny returns as soon as either the idle-state wait or the back-button
                // event finishes, letting the player skip the idle phase; the other task is left
                // running, and a fault in it is not rethrown here.
                await Task.WhenAny(
                    _endPopup.WaitStateAsync("idle", Token),
                    TaskUtils.FromEvent(
                        e => _endPopup.BackToGameButtonPressed += e,
                        e => _endPopup.BackToGameButtonPressed -= e, Token));

                await _endPopup.WaitStateAsync("hide", Token);


            }
            catch (OperationCanceledException)
            {
                // Cancellation exits quietly; the finally block still unhooks the handler and
                // closes the popup.
                return;
            }
            catch (Exception e)
            {
                // Any other exception is logged by its message only, and the sequence still ends
                // through finally.
                Log.Error(e.Message);
            }
            finally
            {
                // Runs on success, cancellation and error alike, so the OnOpened handler does not
                // stay attached and the popup is closed when this sequence ends.
                if(_endPopup != null)
                {
                    _endPopup.OnOpened -= OnPopupOpened;
                    _endPopup.Close();

                }
            }
        }

        protected override void OnStop() { }
        /// <summary>
        /// Disposes the popup only if it is a GameComponent; the null-conditional skips it when
        /// creation was cancelled.
        /// </summary>
        protected override void OnDispose()
        {
            (_endPopup as GameComponent)?.Dispose();
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(Slot364EndFreeSpinsPopupController));
    }
}
