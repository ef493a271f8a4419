/*
 * Shows a full-screen popup, built from the free-spins end-no-win scene resource, that any touch
 * release dismisses. The controller creates the popup on initialize, shows it modally on start,
 * and calls Complete with Unit once the modal call returns. When the popup raises OnOpened, the
 * controller plays show, waits for idle or a close request, then plays hide and closes. The popup
 * class drives the scene's state machine with show, idle and hide events and turns touch-panel Up
 * into CloseButtonPressed. Disposal detaches both controller handlers and disposes the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Input;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot379.Features.ShapeGuaranteed
{
    public class Slot379ShapeGuaranteedController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        /// <summary>
        /// Null until OnInitializeAsync finishes; OnStart and ShowPopupAsync return early while it
        /// is null.
        /// </summary>
        private Slot379ShapeGuaranteedPopup _popupShapeGuaranteed;
        private readonly IStageHolder _stageHolder;

        public Slot379ShapeGuaranteedController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            // Creation receives DisposeToken, and the handlers are attached only after creation
            // completes.
            _popupShapeGuaranteed = await CreatePopupAsync(DisposeToken);

            _popupShapeGuaranteed.OnOpened += ShowPopupAsync;
            _popupShapeGuaranteed.CloseButtonPressed += OnCloseButtonPressed;
        }

        private void OnCloseButtonPressed()
        {
            // Every close request closes the popup here, and the same event also ends the wait in
            // OpenPopupAsync.
            _popupShapeGuaranteed.Close();
        }

        /// <summary>
        /// async void, so a caller cannot observe exceptions from the modal call. When the popup
        /// was never created, this returns without calling Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popupShapeGuaranteed == null)
            {
                return;
            }

            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popupShapeGuaranteed, DisposeToken);

            Complete(Monosyne.Unit.Nothing);
        }

        /// <summary>
        /// Handles OnOpened; it returns without action when the popup is missing or the
        /// controller's token is already cancelled.
        /// </summary>
        private async void ShowPopupAsync()
        {
            if (_popupShapeGuaranteed == null || DisposeToken.IsCancellationRequested)
            {
                return;
            }

            await OpenPopupAsync(_popupShapeGuaranteed, DisposeToken);
        }

        private Task<Slot379ShapeGuaranteedPopup> CreatePopupAsync(CancellationToken token)
        {
            return _slotUiControlFactory.CreateAndInitializeAsync<Slot379ShapeGuaranteedPopup>(token);
        }

        private async Task OpenPopupAsync(Slot379ShapeGuaranteedPopup popup,
                                          CancellationToken token)
        {
            try
            {
                await popup.ShowAsync(token);

                // Continues on whichever finishes first: the idle state-machine event or the next
                // CloseButtonPressed. FromEvent receives the add and remove actions for its
                // temporary handler.
                await Task.WhenAny(popup.IdleAsync(token),
                                   TaskUtils.FromEvent(e =>
                                                       {
                                                           popup.CloseButtonPressed += e;
                                                       }, e =>
                                                          {
                                                              popup.CloseButtonPressed -= e;
                                                          }, token));
                // Hide plays after either outcome; a cancellation at any await jumps past it to
                // finally.
                await popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Runs on success, on cancellation and before any other exception propagates, so
                // the popup is closed in every case.
                popup.Close();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Covers disposal before initialization produced a popup.
            if (_popupShapeGuaranteed != null)
            {
                _popupShapeGuaranteed.OnOpened -= ShowPopupAsync;
                _popupShapeGuaranteed.CloseButtonPressed -= OnCloseButtonPressed;
                _popupShapeGuaranteed.Dispose();    
            }
        }
    }

    /// <summary>
    /// The attribute names the scene resource the popup is built from.
    /// </summary>
    [DynamicSlotResource("slot/popups/free_spins/end_no_win.object")]
    public class Slot379ShapeGuaranteedPopup : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Provides the touch panel whose Up event dismisses the popup.
        /// </summary>
        protected readonly AbstractTouchTranslator TouchTranslator;
        private Monosyne.Scene.V3.ControlNode _root;

        public event Action CloseButtonPressed;

        public Slot379ShapeGuaranteedPopup(Monosyne.Scene.V3.ContainerNode node, AbstractTouchTranslator touchTranslator) : base(node)
        {
            TouchTranslator = touchTranslator;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The scene root must be a ControlNode, because the direct cast throws for any other
            // node type.
            _root = (Monosyne.Scene.V3.ControlNode)_sceneObject;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            TouchTranslator.TouchPanel.Up += OnScreenClick;
        }

        /// <summary>
        /// Any touch release anywhere on the panel counts as a close request; both touch arguments
        /// are ignored.
        /// </summary>
        private void OnScreenClick(Touch arg1, Touch arg2)
        {
            CloseButtonPressed?.Invoke();
        }

        public Task ShowAsync(CancellationToken token)
        {
            // Each of the three methods posts one named event to the root's state machine and
            // wraps the task so the token can end the wait.
            return _root.PostStateMachineEventAsync("show", token).WithCancellation(token); 
        }

        public Task IdleAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }

        public Task HideAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the touch handler before base disposal, so touches no longer raise
            // CloseButtonPressed after disposal.
            TouchTranslator.TouchPanel.Up -= OnScreenClick;

            base.Dispose(disposing);
        }
    }
}
