/*
 * Loads a named overlay scene and adds it to the game scene. On every stop-to-next-state
 * transition the overlay plays its "show" state, but only when the current spin response carries
 * wild positions. Load must run before Initialize, because Initialize adds the scene that Load
 * creates. While loading, the component looks up the enter action of the first "anim" state that
 * has a positive duration and exposes it as HideAction. Slot55RandomWildComponent hooks the
 * Beginning event of HideAction to time its wild substitutions.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot55 {
    public class Slot55MammothActionProviderComponent : SlotComponent {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly string _sceneName;
        private ControlNode _scene;
        private AbstractIntervalAction _actionToShow;
        private AbstractIntervalAction _hideAction;
        private IResourceFactory _resourceFactory;

        /// <summary>
        /// This is null when the scene has no "anim" state whose enter action lasts longer than
        /// zero milliseconds.
        /// </summary>
        public AbstractIntervalAction HideAction {
            get { return _hideAction; }
        }

        public Slot55MammothActionProviderComponent(ISlotSceneProvider slotSceneProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            string sceneName) {
            _slotSceneProvider = slotSceneProvider;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _sceneName = sceneName;
        }

        public override void Load(LoadContext context) {
            base.Load(context);
            _resourceFactory = context.ResourceFactory;
            _scene = _resourceFactory.Load<AbstractNode>(_sceneName) as ControlNode;
            _scene.Initialize();
            
           
            // Only states with a positive enter duration are kept, so zero-length "anim" or "show"
            // states never become the hide action or the show action.
            var showStates = _scene.StateMachine.FindAllStatesById<AbstractState>("show");
            var animState = _scene.StateMachine.FindAllStatesById<AbstractState>("anim")
                .FirstOrDefault(t => t.EnterAction.DurationInMilliseconds > 0);
            if (animState != null) {
                _hideAction = animState.EnterAction;
            }

            var firstOrDefault = showStates.FirstOrDefault(t => t.EnterAction.DurationInMilliseconds > 0);
            if (firstOrDefault != null) {
                _actionToShow = firstOrDefault.EnterAction;
            }
        }

        /// <summary>
        /// The same deferred animation is attached in parallel to six stop transitions: regular
        /// spin, begin free spin, free spin, end free spin, scatter and bonus.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            // The draw order is set before the scene is added, so it applies from the first frame
            // the overlay is in the game scene.
            _scene.DrawOrder = 10;
            _slotSceneProvider.GameScene.AddChild(_scene);
            _stateMachine.GetStopToRegularSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToBeginFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToEndFreeSpin().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToScatter().AddParallelLazyAnimation(GetMakeRequestToStopAction);
            _stateMachine.GetStopToBonus().AddParallelLazyAnimation(GetMakeRequestToStopAction);
        }

        /// <summary>
        /// The wild check sits inside the LazyAction's factory, so WildPositions is read when that
        /// factory is invoked for a transition, not once at Initialize.
        /// </summary>
        private AbstractIntervalAction GetMakeRequestToStopAction() {
            return new LazyAction(() => {
                // A response without wild positions gets an empty action, which leaves the scene's
                // state machine untouched for that stop.
                if (_responseProvider.Current.WildPositions == null) {
                    return new EmptyIntervalAction();
                }

                return new FuncIntervalAction(() => { _scene.StateMachine.SendEvent("show"); });
            });
        }


        /// <summary>
        /// The scene is removed from the game scene here, but it is disposed separately in Dispose.
        /// </summary>
        public override void Unload(LoadContext context) {
            _slotSceneProvider.GameScene.RemoveChild(_scene, true);
            base.Unload(context);
        }

        /// <summary>
        /// Clearing _scene after disposing it makes a second Dispose call skip the scene.
        /// </summary>
        public override void Dispose() {
            if (_scene != null) {
                _scene.Dispose();
                _scene = null;
            }
            base.Dispose();
        }
    }
}
