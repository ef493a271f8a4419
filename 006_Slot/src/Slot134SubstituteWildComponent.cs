/*
 * Runner component that plays the substitute-wild step after the reels stop. Run asks the icon
 * finder which activated substitute icons are on the reels. If there are any, it holds a reference
 * on the shared awaiter until the combined action has run on a launcher driven by the game's frame
 * pulse. Each icon animates and, when its animation is over, is swapped for its substitute id.
 * After all icons finish, the substitute marker entities are removed. The launcher pauses while
 * the game scene is inactive and is disposed on deinitialize.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    internal class Slot134SubstituteWildComponent : SubstituteWildComponent, IRunnerComponent
    {
        protected Index _drawableIndex;
        protected ReelEngine _reelEngine;

        private readonly IIconsFinder _iconFinder;
        protected readonly ISubstituteIconsHolder _substituteIcons;

        /// <summary>
        /// The launcher runs on the scene's frame pulse, so it is paused and resumed by
        /// GameSceneActiveChanged.
        /// </summary>
        private ActionLauncher _actionLauncher;

        public Slot134SubstituteWildComponent(IIconsFinder iconFinder, ISubstituteIconsHolder substituteIcons)
        {
            _iconFinder = iconFinder;
            _substituteIcons = substituteIcons;
        }

        public override void Initialize()
        {
            base.Initialize();
            _drawableIndex = _engine.GetComponentIndex(ComponentNames.DrawableIndex);
            _reelEngine = MachineEnvironment.ReelEngine;

            _actionLauncher = new ActionLauncher(MachineEnvironment.GameScene.Game.FramePulse);
            _iconFinder.Initialize(MachineEnvironment);
            MachineEnvironment.GameScene.ActiveChanged += GameSceneActiveChanged;
        }

        private void GameSceneActiveChanged(GameComponent obj)
        {
            // Pausing is applied only after the launcher has started, and it follows the scene's
            // active flag.
            if (_actionLauncher != null && _actionLauncher.Started)
            {
                _actionLauncher.Pause = !obj.Active;
            }
        }

        public override void Deinitialize()
        {
            MachineEnvironment.GameScene.ActiveChanged -= GameSceneActiveChanged;
            _actionLauncher?.Dispose();
            base.Deinitialize();
        }

        /// <summary>
        /// If no icons are found, the method returns without touching the awaiter, so the runner
        /// does not wait on this component.
        /// </summary>
        public virtual void Run(Awaiter<bool> awaiter)
        {
            var icons = _iconFinder.FindIcons(_substituteIcons.ActivatedIcons);
            if (icons.Count == 0)
            {
                return;
            }

            // This reference is held until ProcessItems calls Release after the whole substitute
            // action completes.
            awaiter.AddRef();
            ProcessItems(awaiter, icons);
        }

        protected virtual async void ProcessItems(Awaiter<bool> awaiter, System.Collections.Generic.IEnumerable<IconIndex> icons)
        {
            var substituteAction = GetSubstituteActions(icons);
            await _actionLauncher.StartActionAsync(substituteAction);
            awaiter.Release();
        }

        protected virtual AbstractIntervalAction GetSubstituteActions(System.Collections.Generic.IEnumerable<IconIndex> icons)
        {
            // Actions for all icons run in parallel. The marker entities are removed only once
            // every icon has been swapped.
            var substitureActions = icons.Select(GetSubstituteIconAction).ToList();

            void RemoveSubstituteMarker()
            {
                _engine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            }

            return new SequenceInterval(
                new ParallelInterval(substitureActions),
                new FuncIntervalAction(RemoveSubstituteMarker)
            );
        }

        protected virtual AbstractIntervalAction GetSubstituteIconAction(IconIndex iconIndex)
        {
            System.Collections.Generic.List<AbstractIntervalAction> substituteActions = new System.Collections.Generic.List<AbstractIntervalAction>();

            var entityFrom = _reelEngine.GetStopedEntity(iconIndex.Reel, iconIndex.Line);

            // The substitute swap waits for this duration, taken from the icon's unnamed default
            // animation, so the swap happens when the animation ends.
            var substitutedIconAnimationTime = _iconModel.Icon(iconIndex.DrawableIndex).GetAnimation(string.Empty).DurationInMilliseconds;

            void PlayAnimationFrom()
            {
                _reelEngine.StartAnimation(entityFrom, string.Empty);
            }

            // The animation start, the optional sound and the delayed swap sequence are all run in
            // parallel.
            substituteActions.Add(new FuncIntervalAction(PlayAnimationFrom));

            var iconSound = _iconModel.GetIconSound(iconIndex.DrawableIndex);
            if (iconSound != null)
            {
                substituteActions.Add(new PlaySoundAction(iconSound));
            }

            substituteActions.Add(
                new SequenceInterval(
                    new EmptyIntervalAction((int) substitutedIconAnimationTime),
                    new FuncIntervalAction(() =>
                    {
                        // After the wait, the reel engine swaps the entity at this reel and line
                        // to the substitute id mapped from the original drawable index.
                        _reelEngine.SubstituteEntity(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, _substituteIcons.GetSubstituteIconId(iconIndex.DrawableIndex));
                    }),
                    new FuncIntervalAction(() =>
                    {
                        // Animations on every entity that carries the substitute marker are
                        // stopped right after the swap.
                        var substituteIndex = _engine.GetComponentIndex(SubstituteSystem.SubstituteMarker);
                        var filter = _engine.GetFilterByIndex(substituteIndex);
                        foreach (var entity in _engine.GetEntities(filter).Array)
                        {
                            _reelEngine.StopAnimation(entity);
                        }
                    }),
                    new FuncIntervalAction(() =>
                    {
                        // The stopped entity's drawable index is also set to the substitute id, so
                        // the stored entity matches what the reel engine now shows.
                        entityFrom.Set(_drawableIndex, _substituteIcons.GetSubstituteIconId(iconIndex.DrawableIndex));
                    }),
                    ((iconSound == null) ? new EmptyIntervalAction(0) : new StopSoundAction(iconSound))
                )
            );

            return new ParallelInterval(substituteActions);
        }
    }
}
