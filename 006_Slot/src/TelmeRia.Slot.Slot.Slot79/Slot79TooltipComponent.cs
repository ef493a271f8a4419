/*
 * Manages two tooltip buttons in the slot scene, each paired with a progress bar. One HoldAction
 * gates both buttons, built with DisableButtons and EnableButtons as its callbacks, and it is put
 * on hold right after creation. Entering the idle state or the end of an auto spin releases it.
 * Leaving idle or the start of an auto spin holds it again. All handlers use _enableAction, so
 * events that arrive before InitializeAsync would find it null.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.NoWinLineTooltips;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot79
{
    public class Slot79TooltipComponent : SlotComponent, 
        IListener<global::TelmeRia.Slot.Events.AutoSpinEvents.Start>,
        IListener<global::TelmeRia.Slot.Events.AutoSpinEvents.End>
    {
        /// <summary>
        /// These names locate the scene nodes by breadth-first search; each label is a button and
        /// each tooltip is a progress bar.
        /// </summary>
        private const string LEFT_LABEL_PATTERN = "leftLabel";
        private const string LEFT_TOOLTIP_PATTERN = "leftTooltip";
        private const string RIGHT_LABEL_PATTERN = "rightLabel";
        private const string RIGHT_TOOLTIP_PATTERN = "rightTooltip";
        
        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlotSceneProvider _slotSceneProvider;

        private Game _game;
        private NoWinLinesPopupButtonBundle _leftButton;
        private NoWinLinesPopupButtonBundle _rightButton;
        /// <summary>
        /// A single gate shared by the state machine handlers and the auto-spin handlers.
        /// </summary>
        private HoldAction _enableAction;

        public Slot79TooltipComponent(IFramePulse framePulse, IEventAggregator eventAggregator, 
            IGameStateMachine<SpinResponse> stateMachine, ISlotSceneProvider slotSceneProvider)
        {
            _framePulse = framePulse;
            _eventAggregator = eventAggregator;
            _stateMachine = stateMachine;
            _slotSceneProvider = slotSceneProvider;
        }

        public override void Load(LoadContext context)
        {
            _game = context.Game;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The same method groups are removed in Unsubscribe, in reverse order, so the idle
            // state events end up with no handlers from this component.
            _stateMachine.GetIdle().Entering += EnableActionRelease;
            _stateMachine.GetIdle().Exited += EnableActionHold;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _stateMachine.GetIdle().Exited -= EnableActionHold;
            _stateMachine.GetIdle().Entering -= EnableActionRelease;
            
            base.Unsubscribe();
        }
        
        public override Task InitializeAsync(CancellationToken token)
        {
            _leftButton = CreateTooltipButton(LEFT_LABEL_PATTERN, LEFT_TOOLTIP_PATTERN);
            _rightButton = CreateTooltipButton(RIGHT_LABEL_PATTERN, RIGHT_TOOLTIP_PATTERN);
            _enableAction = new HoldAction(DisableButtons, EnableButtons, false);
            // The gate starts held, so the buttons stay in that state until idle is entered or an
            // auto spin ends.
            _enableAction.Hold();
            
            return base.InitializeAsync(token);
        }

        private NoWinLinesPopupButtonBundle CreateTooltipButton(string buttonName, string progressName)
        {
            // If either node is missing, null is returned and that tooltip is skipped. This is why
            // Enable, Disable and Dispose use null-conditional calls.
            var button = _slotSceneProvider.SlotScene.BfSearch<AbstractButtonNode>(buttonName);
            var progressBar = _slotSceneProvider.SlotScene.BfSearch<ProgressBarNode>(progressName);

            if (button is not null && progressBar is not null)
            {
                return new NoWinLinesPopupButtonBundle(_game, button, progressBar, _framePulse);
            }
            
            return null;
        }
        
        private void EnableActionRelease()
        {
            _enableAction.Release();
        }
        
        private void EnableActionHold()
        {
            _enableAction.Hold();
        }

        private void EnableButtons()
        {
            // Either bundle may be null when its scene nodes were not found.
            _rightButton?.Enable();
            _leftButton?.Enable();
        }
        
        private void DisableButtons()
        {
            _rightButton?.Disable();
            _leftButton?.Disable();
        }

        public override void Dispose()
        {
            // The bundles are disposed before the base component.
            _leftButton?.Dispose();
            _rightButton?.Dispose();
            
            base.Dispose();
        }

        public void Handle(global::TelmeRia.Slot.Events.AutoSpinEvents.Start message)
        {
            // Starting an auto spin holds the gate even while the game is idle.
            _enableAction.Hold();
        }

        public void Handle(global::TelmeRia.Slot.Events.AutoSpinEvents.End message)
        {
            _enableAction.Release();
        }
    }
}
