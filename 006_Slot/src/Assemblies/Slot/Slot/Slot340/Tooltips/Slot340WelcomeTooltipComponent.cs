/*
 * Drives the welcome tooltip buttons from the game state machine and opens the start-slot popup
 * from them. Entering FreeSpinRecovery, FreeSpin or MakeRequest disables the visible welcome
 * button and blocks clicks; entering idle or IdleFrenzy enables it again. A click opens the popup
 * in tooltip mode, but only while the button is enabled and no linked tooltip is open. Subscribe
 * and Unsubscribe attach and detach the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.StartSlot;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Tooltips
{
    internal class Slot340WelcomeTooltipComponent : SlotComponent
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both arrays are already set when
        /// the constructor builds the lazy node lists.
        /// </summary>
        protected string[] LinkedTooltipIds = { "tooltip_btn", "tooltip_FZbtn" };
        protected string[] WelcomeTooltipIds = { "welcomePopup_btn", "fs_i_btn" };
        private readonly IStartSlotPopupController _startSlotController;
        private readonly ISlot340ShowStartPopupState _startPopupState;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Select is deferred, so every enumeration creates fresh Lazy wrappers and looks the
        /// buttons up in the scene again.
        /// </summary>
        private readonly IEnumerable<Lazy<ButtonNode>> _linkedTooltipNodes;
        private readonly IEnumerable<Lazy<ButtonNode>> _welcomeTooltipNodes;
        private readonly BaseState _idleFrenzy;
        /// <summary>
        /// Stays false until the first enable event, so clicks made before that are ignored.
        /// </summary>
        private bool _allowClick;

        public Slot340WelcomeTooltipComponent(
            IStartSlotPopupController startSlotController,
            ISlotSceneProvider slotSceneProvider,
            IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot340ShowStartPopupState startPopupState)
        {
            _startSlotController = startSlotController;
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _startPopupState = startPopupState;
            _idleFrenzy = _stateMachine.GetState<BaseState>("IdleFrenzy");
            _welcomeTooltipNodes = WelcomeTooltipIds.Select(welcomeTooltipId =>
                new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(welcomeTooltipId)));
            if (LinkedTooltipIds != null)
                _linkedTooltipNodes = LinkedTooltipIds.Select(
                    linkedTooltipId =>
                        new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(linkedTooltipId)));
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _welcomeTooltipNodes.ForEach(node => node.Value.Clicked += OnButtonClicked);
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered += DisableTooltip;
            _stateMachine.GetResponseState("FreeSpin").Entered += DisableTooltip;
            _stateMachine.GetResponseState("MakeRequest").Entered += DisableTooltip;
            // Idle enables on Entering, ahead of entry, while IdleFrenzy enables on Entered.
            _stateMachine.GetIdle().Entering += EnableTooltip;
            _idleFrenzy.Entered += EnableTooltip;
        }

        public override void Unsubscribe()
        {
            _welcomeTooltipNodes.ForEach(node => node.Value.Clicked -= OnButtonClicked);
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered -= DisableTooltip;
            _stateMachine.GetResponseState("FreeSpin").Entered -= DisableTooltip;
            _stateMachine.GetResponseState("MakeRequest").Entered -= DisableTooltip;
            _stateMachine.GetIdle().Entering -= EnableTooltip;
            _idleFrenzy.Entered -= EnableTooltip;
            base.Unsubscribe();
        }

        private void EnableTooltip()
        {
            ToggleTooltip(true);
        }

        private void DisableTooltip()
        {
            ToggleTooltip(false);
        }

        private void ToggleTooltip(bool enable)
        {
            // Only the first visible welcome button is toggled; First throws
            // InvalidOperationException when none is visible.
            var welcomeNode = _welcomeTooltipNodes.First(node => node.Value.Visible);
            _allowClick = enable;
            // Sent as a state machine event to the button node: "up" when enabling, "disable" when
            // disabling.
            var eventName = enable ? "up" : "disable";
            welcomeNode.Value.PostStateMachineEvent(eventName);
        }

        private async void OnButtonClicked()
        {
            // The try covers the whole handler, and its empty catch swallows every exception,
            // including cancellation of the stage token.
            try
            {
                if (!_allowClick || OtherTooltipsAreAlreadyOpened())
                    return;
                // Switches the popup controller to tooltip mode, so the popup opens in its second
                // state and closes on a screen tap.
                _startPopupState.IsStart = false;
                await _startSlotController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (Exception)
            {
            }
        }

        private bool OtherTooltipsAreAlreadyOpened()
        {
            // A linked tooltip counts as open when its button resolves, is visible and is
            // disabled.
            return _linkedTooltipNodes.Any(node =>
                node.Value != null && node.Value.Visible && ((WidgetNode) node.Value).Disabled);
        }
    }
}
