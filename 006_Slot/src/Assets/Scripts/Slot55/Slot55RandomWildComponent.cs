/*
 * Turns the wild positions in a spin response into on-reel substitutions that are timed off the
 * mammoth overlay's hide animation. On each stop transition, ShowRandomWild parses the current
 * response. For every wild position that is not one of the excluded icon ids, it attaches a
 * one-shot handler to HideAction.Beginning. When that handler fires, it sets the footer busy,
 * substitutes the reel entity with _randomWildIndex, waits AnimationDelay milliseconds, removes
 * all substitute-marked entities and sets the footer back to idle. Separately, entering the Stop
 * state makes every reel entity visible again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot55 {
    public class Slot55RandomWildComponent :SlotComponent {
        private readonly int _randomWildIndex;
        private readonly ISpinStopFooter _footer;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly Slot55MammothActionProviderComponent _actionProvider;
        private readonly List<System.Action> _showWildIconsAction;
        private readonly IEnumerable<int> _otherWildIds;
        /// <summary>
        /// This is in milliseconds. It is used both as the Task.Delay inside each substitution and
        /// as the DelayAction length in ShowRandomWild.
        /// </summary>
        private readonly int AnimationDelay =2500;

        public Slot55RandomWildComponent(int randomWildIndex,
            ISpinStopFooter footer,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            Slot55MammothActionProviderComponent actionProvider,
            params int[] otherWildIds) {
            _randomWildIndex = randomWildIndex;
            _footer = footer;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _actionProvider = actionProvider;
            // An explicit null passed to the params array is replaced with an empty array, so
            // Contains in ParseResponse needs no null check.
            _otherWildIds = otherWildIds ?? new int[0];
            _showWildIconsAction = new List<System.Action>();
        }

        
        /// <summary>
        /// Hooking Stop.Entering restores visibility for every entity each time the machine enters
        /// the stop state.
        /// </summary>
        public override void Subscribe() {
            base.Subscribe();
            _stateMachine.GetStop().Entering += ShowAllIcons;
        }

        public override void Unsubscribe() {
            _stateMachine.GetStop().Entering -= ShowAllIcons;
            base.Unsubscribe();
        }

        public override void Initialize() {
            base.Initialize();
            _stateMachine.GetStopToRegularSpin().AddParallelLazyAnimation(()=> new LazyAction(ShowRandomWild));
            _stateMachine.GetStopToBeginFreeSpin().AddParallelLazyAnimation(() => new LazyAction(ShowRandomWild));
            _stateMachine.GetStopToFreeSpin().AddParallelLazyAnimation(() => new LazyAction(ShowRandomWild));
            _stateMachine.GetStopToEndFreeSpin().AddParallelLazyAnimation(() => new LazyAction(ShowRandomWild));
            _stateMachine.GetStopToScatter().AddParallelLazyAnimation(() => new LazyAction(ShowRandomWild));
            _stateMachine.GetStopToBonus().AddParallelLazyAnimation(() => new LazyAction(ShowRandomWild));
        }
        
        private void ParseResponse() {
            var response = _responseProvider.Current;
            var wildPositions = response.WildPositions;
            // The list is cleared before the null check, so a response without wilds does not
            // leave entries from the previous spin.
            _showWildIconsAction.Clear();
            if (wildPositions == null)
                return;
            var reelsCount = response.ViewReels.Count;
            foreach (var position in wildPositions ) {
                System.Action triggerAction = null;
                var reelIndex = position % reelsCount;
                var lineIndex = position / reelsCount;
                var iconId = response.ViewReels[reelIndex][lineIndex];
                
                // Icons listed in _otherWildIds are already wilds of another kind, so they get no
                // substitution and no handler.
                if (_otherWildIds.Contains(iconId))
                    continue;

                // This is async void, so the caller's Beginning event does not wait for it. The
                // footer returns to idle only after the 2500 ms delay and the marker cleanup.
                async void A() {
                    if (_footer.SlotFooter != null) {
                        _footer.ToBusySpin();
                    }
                    _reelEngine.SubstituteEntity(reelIndex, lineIndex, iconId, _randomWildIndex);
                    await Task.Delay(AnimationDelay);
                    _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
                    if (_footer.SlotFooter != null) {
                        _footer.ToIdleSpin();
                    }
                }

                // triggerAction is declared null first so that the lambda can refer to itself and
                // unsubscribe on its first call. Each wild therefore substitutes once per hide
                // animation.
                triggerAction = () => {
                    _actionProvider.HideAction.Beginning -= triggerAction;
                    A();
                };
                _actionProvider.HideAction.Beginning += triggerAction;
            }
        }

        /// <summary>
        /// Each entity the reel engine reports is set visible, whatever state the previous spin
        /// left it in.
        /// </summary>
        private void ShowAllIcons() {
            var entities = _reelEngine.EntitiesEngine.GetAllEntities().Array;
            foreach (var entity in entities) {
                _reelEngine.SetVisible(entity, true);
            }
        }

        
        /// <summary>
        /// ParseResponse runs when LazyAction asks for this action, so it sees the response current
        /// at that transition.
        /// </summary>
        protected virtual AbstractIntervalAction ShowRandomWild() {
            ParseResponse();
            // The trailing delay is added only when _showWildIconsAction holds entries; otherwise
            // the sequence ends with an empty action.
            return  new SequenceInterval(
                new FuncIntervalAction(() => {
                    _showWildIconsAction.ForEach(showWild => {
                        showWild();
                    });
                }),
                _showWildIconsAction.Any() ? new DelayAction(AnimationDelay) : (AbstractIntervalAction)new EmptyIntervalAction()
            );
        }
    }
}
