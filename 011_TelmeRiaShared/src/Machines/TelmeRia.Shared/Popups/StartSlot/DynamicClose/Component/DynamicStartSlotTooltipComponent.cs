/*
 * Controls the tooltip button on the slot scene that reopens the start-slot popup. Clicks are
 * accepted only after the game enters idle, and they are refused again once a free-spin recovery,
 * a free spin or a spin request begins. Subscribe and Unsubscribe attach and detach the same set
 * of handlers. The button's visual state follows the same flag through its state machine, and a
 * close sound plays after the popup task finishes.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;
using XLog;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component
{
    internal class DynamicStartSlotTooltipComponent : SlotComponent
    {
        private const string TooltipId = "tooltip_btn";
        private const string CloseSoundId = "sound_tooltip_close";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicStartSlotTooltipComponent));
        
        private readonly IStartSlotPopupController _startSlotController;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Both are looked up lazily: the button on the first Subscribe, and the sound on the first
        /// successful popup show. The slot scene must be loaded by those times.
        /// </summary>
        private readonly Lazy<ButtonNode> _buttonNode;
        private readonly Lazy<SoundPlayerNode> _closeSoundNode;
        
        /// <summary>
        /// Starts false, so clicks before the first idle entry are ignored.
        /// </summary>
        private bool _allowClick = false;

        public DynamicStartSlotTooltipComponent(
            IStartSlotPopupController startSlotController,
            IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlotSceneProvider slotSceneProvider)
        {
            _startSlotController = startSlotController;
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _buttonNode = new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(TooltipId));
            _closeSoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(CloseSoundId).GetSound());
        }

        public override void Subscribe()
        {
            base.Subscribe();
            
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered += DisableTooltip;
            _stateMachine.GetResponseState("FreeSpin").Entered += DisableTooltip;
            _stateMachine.GetResponseState("MakeRequest").Entered += DisableTooltip;

            _stateMachine.GetIdle().Entering += EnableTooltip;
            
            _buttonNode.Value.Clicked += OnButtonClicked;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered -= DisableTooltip;
            _stateMachine.GetResponseState("FreeSpin").Entered -= DisableTooltip;
            _stateMachine.GetResponseState("MakeRequest").Entered -= DisableTooltip;

            _stateMachine.GetIdle().Entering -= EnableTooltip;
            
            _buttonNode.Value.Clicked -= OnButtonClicked;
            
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
            _allowClick = enable;
            // Keeps the flag and the button's look in step: enabling posts "up" and disabling
            // posts "disable" to the button's state machine.
            var state = enable ? "up" : "disable";
            _buttonNode.Value.PostStateMachineEvent(state);
        }

        /// <summary>
        /// This handler is async void, so its exceptions are caught here. A canceled stage token
        /// also lands in the catch and is logged as an error, and then no sound plays.
        /// </summary>
        private async void OnButtonClicked()
        {
            try
            {
                if (!_allowClick)
                {
                    return;
                }
                
                await _startSlotController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
                
                // The conditional call skips playback if the control node yields no sound player.
                _closeSoundNode.Value?.Play();
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(DynamicStartSlotTooltipComponent)} | Start slot popup failed: {e}");
            }
        }
    }
}
