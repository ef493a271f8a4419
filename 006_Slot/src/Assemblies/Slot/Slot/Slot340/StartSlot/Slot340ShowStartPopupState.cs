/*
 * Shows the start-slot popup in one of two modes chosen by a shared flag. The flag starts true, so
 * the popup opens in the welcome state with isStart set; once the flag is false, it opens in the
 * tooltip state and a screen tap closes it. OnInitializeAsync creates the popup, and OnStart then
 * shows it modally and completes in every outcome. Both steps share one token linked to the
 * current stage and to the controller's own cancellation source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Slot.Slot238;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot340.StartSlot
{
    public class Slot340ShowStartPopupState : ISlot340ShowStartPopupState
    {
        public bool IsStart { get; set; } = true;
    }

    public class Slot340ShowStartSlotPopupController : ShowStartSlotPopupController
    {
        private const string WelcomeOpenState = "show1";
        private const string TooltipOpenState = "show2";
        private const string CloseSoundId = "sound_popup_close";
        private readonly Lazy<SoundPlayerNode> _closeSoundNode;
        private readonly AbstractTouchTranslator _touchTranslator;
        private readonly ISlot340ShowStartPopupState _startPopupState;
        /// <summary>
        /// Created on first use of LinkedToken and disposed in OnDispose.
        /// </summary>
        private CancellationTokenSource _linkedTokenSource;

        public Slot340ShowStartSlotPopupController(ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            AbstractTouchTranslator touchTranslator,
            ISlot340ShowStartPopupState startPopupState,
            ISlotSceneProvider slotSceneProvider) : base(
            slotUiControlFactory, stageHolder, "default")
        {
            _touchTranslator = touchTranslator;
            _startPopupState = startPopupState;
            _closeSoundNode = new Lazy<SoundPlayerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(CloseSoundId).GetSound());
        }

        private CancellationToken LinkedToken => (_linkedTokenSource ?? (_linkedTokenSource = CancellationTokenSource
            .CreateLinkedTokenSource(
                _stageHolder.CurrentStage.StageCancellationToken,
                _cancellationTokenSource.Token))).Token;

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync
                    <Slot238StartSlotPopup>(LinkedToken);
                // Read once per initialization, so changing the flag afterwards does not affect a
                // popup that was already created.
                var isStart = _startPopupState.IsStart;
                _popup.Init(isStart ? WelcomeOpenState : TooltipOpenState, isStart);
                // Only tooltip mode subscribes to screen taps.
                if (!isStart)
                    _touchTranslator.TouchPanel.Up += OnScreenClick;
            }
            catch (OperationCanceledException)
            {
            } //popup already closed
        }

        protected override async void OnStart()
        {
            try
            {
                // When creation was cancelled before _popup was assigned, nothing is shown.
                if (_popup != null)
                    await _stageHolder.CurrentStage
                        .Screen.ShowModalPopupV3Async(_popup, LinkedToken)
                        .WithCancellation(LinkedToken);
            }
            catch (OperationCanceledException)
            {
            } //popup already closed
            finally
            {
                // Runs on success, on cancellation and on any other exception alike, so the
                // controller always completes.
                Complete(Unit.Nothing);
            }
        }

        private void OnScreenClick(Touch arg1, Touch arg2)
        {
            // Plays the close sound if the scene node yields one, then closes the popup.
            _closeSoundNode.Value?.Play();
            _popup.Close();
        }

        protected override void OnDispose()
        {
            // Detaches the tap handler before base disposal; the linked source is disposed last.
            _touchTranslator.TouchPanel.Up -= OnScreenClick;
            base.OnDispose();
            _linkedTokenSource?.Dispose();
        }
    }
}
