/*
 * Plays the expanding-wild animation on the third reel, index 2, once that reel stops. Each time
 * that reel stops, the code reads the stopped reel's icon ids and picks an expansion shape from
 * which of its three rows already hold the expanded wild. It then runs the node's matching
 * animation alongside timed swaps of every non-wild cell to the wild drawable. A shared
 * ActionActivator runs the sequence and is paused while the game scene is inactive. Run holds the
 * game's awaiter until that sequence reports Done. When the make-request state exits, substitute
 * entities are removed and every entity is made visible again.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot147
{
    internal class Slot147ExpandedWildComponent : SlotComponent, IRunnerComponent
    {
        /// <summary>
        /// Shape of the expansion: Top and Bottom name the edge the wild is already on, and
        /// Completed means the whole three-row reel already shows it.
        /// </summary>
        private enum ExpandType
        {
            None,
            Top,
            Bottom,
            Completed
        }

        private ReelEngine _reelEngine;
        /// <summary>
        /// Owns the single running animation; it is driven by the game's frame pulse, so it
        /// advances only while that pulse ticks.
        /// </summary>
        private ActionActivator _actionActivator;
        private ControlNode _expandedWildObject;
        /// <summary>
        /// Component index that is written on force-stopped entities so they keep the wild drawable
        /// after substitution.
        /// </summary>
        private Monosyne.Entities.Index _drawableIndex;

        public override void Initialize()
        {
            base.Initialize();
            var env = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngine = env.MultiReelEngines.ReelEngines[0];
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _expandedWildObject = MachineEnvironment.SlotScene.FindById<ControlNode>("expanding_icon_feature");
            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            // Only reel 2 is handled in the callback; stops of other reels are ignored there.
            _reelEngine.ReelStoped += OnReelStopped;

            // Clears substitutions and restores visibility when the make-request state exits, so
            // the reels show normal entities again.
            GameStateMachine.MakeRequest.Exited += ShowAllEntities;
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Exited -= ShowAllEntities;
            }
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            _reelEngine.ReelStoped -= OnReelStopped;

            base.Unsubscribe();
        }

        private void OnReelStopped(int reel)
        {
            // Reel 2 is the same reel as Slot147Helper.ExpandedWildReelIndex.
            if (reel != 2)
            {
                return;
            }

            var animation = CreateAnimationActions(GameStateMachine.Stop.CurrentResponse.ViewReels);
            // Stops any sequence still playing before replacing it, so two expansions never run on
            // the same activator.
            _actionActivator.Stop();
            _actionActivator.Action = animation;
            _actionActivator.Start();
        }

        private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            _actionActivator.Pause = !pulser.Active;
        }

        private void ShowAllEntities()
        {
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            foreach (var entity in _reelEngine.EntitiesEngine.GetAllEntities().Array)
            {
                _reelEngine.SetVisible(entity, true);
            }
        }

        /// <summary>
        /// Builds a sequence for one cell: swap the entity to the wild drawable, wait 100 ms, then
        /// remove substitute-marked entities.
        /// </summary>
        private AbstractIntervalAction GetSubstituteAction(IconIndex icon)
        {
            // The stopped draw id is read when the sequence is built, not when it runs, so it
            // reflects the reel as it stopped.
            int drawId = _reelEngine.GetStopedIconIndex(icon.Reel, icon.Line);
            AbstractIntervalAction substitute = new FuncIntervalAction(() =>
            {
                _reelEngine.SubstituteEntity(icon.Reel, icon.Line, drawId,
                    icon.DrawableIndex);
                // The force-stopped entity may be null, and in that case only the substitution
                // happens.
                _reelEngine.GetForceStopedEntity(icon.Reel, icon.Line)?.Set(_drawableIndex, icon.DrawableIndex);
            });
            AbstractIntervalAction delay = new EmptyIntervalAction(0) { DurationInMilliseconds = 100f };
            AbstractIntervalAction remove = new FuncIntervalAction(() =>
            {
                _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            });
            return new SequenceInterval(substitute, delay, remove);
        }

        /// <summary>
        /// Expects at least three entries, rows 0 to 2 from top to bottom. For example, [22, 22, 5]
        /// gives Top and [5, 22, 22] gives Bottom. A wild only in the middle, a wild at top and
        /// bottom only, or no wild at all each give None.
        /// </summary>
        private ExpandType GetExpandedType(System.Collections.Generic.List<int> reel)
        {
            if (reel[0] == 22 && reel[1] == 22 && reel[2] == 22)
                return ExpandType.Completed;
            if (reel[0] == 22 && reel[1] != 22 && reel[2] != 22)
                return ExpandType.Top;
            if (reel[0] == 22 && reel[1] == 22 && reel[2] != 22)
                return ExpandType.Top;
            if (reel[0] != 22 && reel[1] != 22 && reel[2] == 22)
            {
                return ExpandType.Bottom;
            }
            if (reel[0] != 22 && reel[1] == 22 && reel[2] == 22)
            {
                return ExpandType.Bottom;
            }

            return ExpandType.None;
        }

        private AbstractIntervalAction CreateAnimationActions(System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels)
        {
            var reel = viewReels[2];
            var expandType = GetExpandedType(reel);
            if (expandType == ExpandType.None)
            {
                // A zero-length action still completes, so Run's awaiter is released normally when
                // nothing expands.
                return new EmptyIntervalAction(0);
            }

            var animations = new System.Collections.Generic.List<AbstractIntervalAction>();
            var substituteAnimations = new System.Collections.Generic.List<AbstractIntervalAction>();
            AbstractIntervalAction expandAnimation = null;
            switch (expandType)
            {
                case ExpandType.Top:
                    expandAnimation = _expandedWildObject.GetAnimation("top");
                    break;
                case ExpandType.Bottom:
                    expandAnimation = _expandedWildObject.GetAnimation("bottom");
                    break;
                default:
                    // Completed reaches this default branch and plays "anim".
                    expandAnimation = _expandedWildObject.GetAnimation("anim");
                    break;
            }

            // Every row that does not already hold the wild gets its own substitution. With
            // Completed nothing is added, and only the animations play.
            for (int i = 0; i < reel.Count; i++)
            {
                if (reel[i] != Slot147Helper.ExpandedWildIconId)
                {
                    var icon = new IconIndex(Slot147Helper.ExpandedWildReelIndex, i, Slot147Helper.ExpandedWildIconId,
                        true);
                    substituteAnimations.Add(GetSubstituteAction(icon));
                }
            }

            // Substitutions start halfway through the expand animation. With a 1000 ms expand they
            // begin at 500 ms, all rows at once.
            var substituteSequence = new SequenceInterval(
                new DelayAction(expandAnimation.DurationInMilliseconds / 2f),
                new ParallelInterval(substituteAnimations));

            animations.Add(expandAnimation);
            animations.Add(_expandedWildObject.GetAnimation("default"));

            // The substitution track and the expand-then-default animation track run in parallel,
            // so the whole action lasts as long as the longer of the two.
            return new ParallelInterval(substituteSequence, new SequenceInterval(animations));
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // If no sequence was ever started, the awaiter is left untouched and the caller does
            // not wait.
            if (!_actionActivator.Started)
            {
                return;
            }

            // The reference taken here is released only from the Done callback of the action that
            // is current at this moment.
            awaiter.AddRef();
            var action = _actionActivator.Action;
            System.Action<System.Action> subscribe = a => { action.Done += a; };
            System.Action<System.Action> unsubscribe = a => { action.Done -= a; };
            EventUtils.SubscribeFireOnceEvent(subscribe, unsubscribe, () =>
            {
                awaiter.Release();
            });
        }
    }
}
