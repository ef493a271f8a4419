/*
 * Shakes two parts of the slot scene, the side and bottom pieces found by id at Initialize, at
 * every stop-to-next-state transition whose spin response contains wild positions. Both nodes
 * receive the "shake" event together. Responses without wilds produce an empty action, so the
 * scene stays still.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.Actions;
using Monosyne.Actions;

namespace TelmeRia.Slot.Slot.Slot55 {
    internal class Slot55ShakeSlotComponent : SlotComponent {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private ControlNode _shakeBotObject;
        private ControlNode _shakeObject;

        public Slot55ShakeSlotComponent(ISlotSceneProvider slotSceneProvider, IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine) {
            _slotSceneProvider = slotSceneProvider;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// The nodes are looked up once here. The transition hooks below capture them through
        /// fields, so Initialize must run before any stop transition.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            _shakeObject = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_side_shake");
            _shakeBotObject = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_bot_shake");
            _stateMachine.GetStopToRegularSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToBeginFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToEndFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToScatter().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToBonus().AddParallelLazyAnimation(GetMakeRequestToStopAction);
        }
        
        /// <summary>
        /// The wild check runs inside the LazyAction factory, so it reads the response current at
        /// the transition rather than at registration.
        /// </summary>
        private AbstractIntervalAction GetMakeRequestToStopAction() {
            return new LazyAction(() => {
                // A null WildPositions yields an empty action, so neither node gets the "shake"
                // event for that stop.
                if (_responseProvider.Current.WildPositions == null) {
                    return new EmptyIntervalAction();
                }

                return new FuncIntervalAction(() => {
                        _shakeObject.StateMachine.SendEvent("shake");
                        _shakeBotObject.StateMachine.SendEvent("shake");
                    });
            });
        }
    }
}
