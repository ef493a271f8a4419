/*
 * Drives the state machine of the scene node with id "multiplier" by posting named events as the
 * game's spin state machine changes state. Load caches the scene and the response wrapper, and
 * Initialize then looks up the node, so Load must run first; every handler needs Initialize to
 * have run. At start, a last spin result with free spins posts "default_fs". Scatter exits post
 * "to_fs", Respin exits post a level read from a progressive state, and leaving regular spin for
 * idle, or free spin for a new request, posts "to_0" or "to_0_fs" when the previous response had
 * win lines.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections;

namespace TelmeRia.Slot.Components
{
    internal class SimpleMultiplierComponent : SlotComponent
    {
        /// <summary>
        /// Injected through the constructor and never reassigned, so the handlers registered in
        /// Subscribe are removed from the same state machine instance.
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private ContainerNode _scene;
        private ControlNode _multiplierScene;
        private ResponseWrapper _responseWrapper;

        public SimpleMultiplierComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Load(SlotCommon.LoadContext context)
        {
            base.Load(context);
            _responseWrapper = context.ResponseWrapper;
            _scene = context.Scene;
        }

        public override void Unload(SlotCommon.LoadContext context)
        {
            base.Unload(context);
            // Clears the node together with the scene, so Initialize must run again after the next
            // Load before any handler fires.
            _multiplierScene = null;
            _scene = null;
        }

        public override void Initialize()
        {
            _multiplierScene = _scene.FindById<ControlNode>("multiplier");

            // A restored value above zero, for example 3 free spins left, selects the free spin
            // default look; at zero no event is posted.
            if (_responseWrapper.GameResponse.lastSpinResult.freeSpins > 0)
            {
                _multiplierScene.PostStateMachineEvent("default_fs");
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetRegularSpinToIdle().Triggered += OnStopToRegularSpin;
            _stateMachine.GetFreeSpinToMakeRequest().Triggered += OnFreeSpinToMakeRequest;
            // The Respin state is fetched by its name, and its exit handler receives both the
            // current and the previous response, as the scatter handler does.
            _stateMachine.GetState<MakeRequest<SpinResponse>>("Respin").ParamedExited += OnRespin;
            _stateMachine.GetScatter().ParamedExited += OnScatter;
        }

        public override void Unsubscribe()
        {
            // The field is readonly and set in the constructor, so this check only skips removal
            // when a null state machine was injected.
            if (_stateMachine != null)
            {
                _stateMachine.GetRegularSpinToIdle().Triggered -= OnStopToRegularSpin;
                _stateMachine.GetFreeSpinToMakeRequest().Triggered -= OnFreeSpinToMakeRequest;
                _stateMachine.GetState<MakeRequest<SpinResponse>>("Respin").ParamedExited -= OnRespin;
                _stateMachine.GetScatter().ParamedExited -= OnScatter;
            }

            base.Unsubscribe();
        }

        private void OnScatter(SpinResponse current, SpinResponse previous)
        {
            _multiplierScene.PostStateMachineEvent("to_fs");
        }

        private void OnRespin(SpinResponse current, SpinResponse previous)
        {
            // Passes the previous response of the Respin exit, not the current one, into
            // SwitchMultiplier.
            SwitchMultiplier(previous);
        }

        private void OnFreeSpinToMakeRequest(Monosyne.Events.Event obj)
        {
            // The null check covers the case with no previous response; a previous response with
            // zero win lines leaves the multiplier as it is.
            if (_responseProvider.Previous != null && _responseProvider.Previous.WinLines.Count > 0)
            {
                _multiplierScene.PostStateMachineEvent("to_0_fs");
            }
        }

        private void OnStopToRegularSpin(Monosyne.Events.Event obj)
        {
            // Same rule as the free spin handler, but posts the regular game reset "to_0".
            if (_responseProvider.Previous != null && _responseProvider.Previous.WinLines.Count > 0)
            {
                _multiplierScene.PostStateMachineEvent("to_0");
            }
        }

        private void SwitchMultiplier(SpinResponse response)
        {
            IList progressiveStates = response.ProgressiveStates;
            // Without progressive states nothing is posted and the multiplier keeps its level.
            if (progressiveStates == null)
            {
                return;
            }
            foreach (Slots.Common.API.Model.Machine.ProgressiveState item in progressiveStates)
            {
                // Either flag marks a state as active, and the break means only the first active
                // state is used.
                if (item.active || item.isActive)
                {
                    // Example: currentProgress 3 with a non-empty FreeSpins list posts "to_3_fs";
                    // with an empty list it posts "to_3".
                    string fs = ((response.FreeSpins.Count > 0) ? "_fs" : "");
                    _multiplierScene.PostStateMachineEvent("to_" + item.currentProgress + fs);
                    break;
                }
            }
        }
    }
}
