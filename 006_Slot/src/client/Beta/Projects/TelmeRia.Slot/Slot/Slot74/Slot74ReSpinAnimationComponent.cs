/*
 * Switches the wild respin animation node and the footer's pays-both-ways display as respins start
 * and end. The node with id "wild" is found during Initialize and cleared on unload. At game
 * start, a response that already has respins puts the node into its wild state; otherwise the
 * footer turns pays-both-ways on. Each request turns it off again. Each exit from the Stop state
 * compares the respin count with _isReSpinMode and posts "empty" or "wild" only when the mode
 * changes.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot74
{
    public class Slot74ReSpinAnimationComponent : SlotComponent
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly FooterComponent _footer;

        private AbstractNode _slotReSpinAnimation;
        /// <summary>
        /// Records which state was last posted to the node, so each event is sent once per change
        /// rather than after every stop.
        /// </summary>
        private bool _isReSpinMode;

        public Slot74ReSpinAnimationComponent(
            ISlotSceneProvider slotSceneProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            FooterComponent footer)
        {
            _slotSceneProvider = slotSceneProvider;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _footer = footer;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().Exited += OnSlotStarted;
            _stateMachine.GetStop().Exited += StopSpin;
            _stateMachine.GetMakeRequest().Entering += OnSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entering -= OnSpin;
            _stateMachine.GetStop().Exited -= StopSpin;
            _stateMachine.GetInitGame().Exited -= OnSlotStarted;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotReSpinAnimation = _slotSceneProvider.GameScene.FindById<AbstractNode>("wild");
        }

        public override void Unload(LoadContext context)
        {
            _slotReSpinAnimation = null;
            base.Unload(context);
        }

        private void OnSpin()
        {
            // Runs as each request begins; the footer flags here are the reverse of those set at
            // game start.
            _footer.Footer.SetPaysBothWaysEnable(false, true);
        }

        private void OnSlotStarted()
        {
            // Starting straight into respins returns early, so the footer is not set to
            // pays-both-ways in that case.
            if (_responseProvider.Current.ReSpinCount > 0 && _slotReSpinAnimation != null)
            {
                _slotReSpinAnimation.PostStateMachineEventAsync("wild");
                _isReSpinMode = true;
                return;
            }

            if (_footer != null)
            {
                _footer.Footer.SetPaysBothWaysEnable(true, false);
            }
        }

        private void StopSpin()
        {
            // When respins run out the node goes to "empty", and when they begin it goes to
            // "wild". With counts 2, 1, 0 from a non-respin start, "wild" is posted once at the
            // stop with 2 and "empty" once at the stop with 0.
            if (_responseProvider.Current.ReSpinCount == 0 && _isReSpinMode)
            {
                _slotReSpinAnimation.PostStateMachineEventAsync("empty");
                _isReSpinMode = false;
            }

            if (_responseProvider.Current.ReSpinCount > 0 && !_isReSpinMode)
            {
                _slotReSpinAnimation.PostStateMachineEventAsync("wild");
                _isReSpinMode = true;
            }
        }
    }
}
