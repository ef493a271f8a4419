/*
 * Shows the start-of-free-spins popup. The controller creates the popup, writes the provider's new
 * free-spin icon value into its "value" text, shows it modally, and completes once the modal show
 * returns. On the popup's opened notification, it drives the state machine through show, then idle
 * or the start button (whichever comes first), then hide. It closes the popup in every outcome.
 * Unlike the end popup's controller, any exception, not just cancellation, ends the sequence
 * silently.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot364.Popups
{
    internal class Slot364StartFreeSpinsPopup : Slot275StartFreeSpinsPopup
    {
        /// <summary>
        /// Null if the scene lacks "start_button"; subscribing and unsubscribing both check for it.
        /// </summary>
        private readonly ButtonNode _startButton;
        public Slot364StartFreeSpinsPopup(ContainerNode node) : base(node) { _startButton = _sceneObject.FindById<ButtonNode>("start_button"); }
        public event Action StartButtonPressed;
        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (_startButton != null)
            {
                _startButton.Clicked += OnStartButtonPressed;
            }
        }

        private void OnStartButtonPressed()
        {
            StartButtonPressed?.Invoke();
        }

        /// <summary>
        /// Uses the node's current text as a format template and replaces it with the result. For
        /// example, "{0} SPINS" with value 5 becomes the comma-separated form of 5 followed by "
        /// SPINS". Because the template is overwritten, a second call finds no {0} and leaves the
        /// text as it is.
        /// </summary>
        public void Init(double value)
        {
            var text = _sceneObject.FindById<TextRendererNode>("value").TextLineRenderer;
            var newText = string.Format(text.Text, value.ToCommaSeparatedString());
            text.Text = newText;

        }

        public Task WaitStateAsync(string state, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
        protected override void Dispose(bool disposing)
        {
            if (_startButton != null)
            {
                _startButton.Clicked -= OnStartButtonPressed;
            }
            base.Dispose(disposing);
        }
    }

    public class Slot364StartFreeSpinsPopupController : ControllerWithResultBase<Unit>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlot275FreeSpinsPanelDataProvider _provider;
        private readonly ISlotUiControlFactory _controlFactory;
        private Slot364StartFreeSpinsPopup _startPopup;

        private CancellationToken Token => _stageHolder.CurrentStage.StageCancellationToken;
        public Slot364StartFreeSpinsPopupController(IStageHolder stage, ISlot275FreeSpinsPanelDataProvider provider, ISlotUiControlFactory controlFactory)
        {
            _provider = provider;
            _controlFactory =controlFactory;
            _stageHolder = stage;
        }

        /// <summary>
        /// If creation is cancelled, the popup stays null and Init is skipped; OnStart then returns
        /// without completing.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                _startPopup = await _controlFactory
                                    .CreateAndInitializeAsync<Slot364StartFreeSpinsPopup>(Token)
                                    .WithCancellation(Token);

                _startPopup.Init(_provider.GetNewFreeSpinIconValue());
            }
            catch (OperationCanceledException) { }
        }
        protected override async void OnStart()
        {
            if (_startPopup == null)
            {
                return;
            }
            _startPopup.OnOpened += OnStartPopupOpened;
            var stage = _stageHolder.CurrentStage;
            await stage.Screen
                .ShowModalPopupV3Async(_startPopup, stage.StageCancellationToken);

            Complete(Unit.Nothing);

        }
        private async void OnStartPopupOpened()
        {
            await PopupOpenedAsync();
        }
        private async Task PopupOpenedAsync()
        {
            try
            {
                Token.ThrowIfCancellationRequested();
                
                await _startPopup.WaitStateAsync("show", Token);

                // Either reaching the idle state or a start-button press lets the flow move on to
                // hide; WhenAny neither cancels nor observes the losing task.
                await Task.WhenAny(
                    _startPopup.WaitStateAsync("idle", Token),
                    TaskUtils.FromEvent(
                        e => _startPopup.StartButtonPressed += e,
                        e => _startPopup.StartButtonPressed -= e, Token));

                await _startPopup.WaitStateAsync("hide", Token);


            }
            catch (Exception)
            {
                // Every exception, including cancellation, ends the sequence without logging; the
                // finally block still unhooks and closes the popup.
                return;
            }
            finally
            {
                if(_startPopup != null)
                {
                    _startPopup.OnOpened -= OnStartPopupOpened;
                    _startPopup.Close();

                }
            }
        }

        protected override void OnStop() {  }
        /// <summary>
        /// The null-conditional skips disposal when the popup was never assigned.
        /// </summary>
        protected override void OnDispose()
        {
            (_startPopup as GameComponent)?.Dispose();
        }
    }
}
