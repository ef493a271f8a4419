/*
 * Replaces nudged icons with their substitute images once a free-spins nudge has finished.
 * StartIconsAnimation builds, for each nudged reel, an action group that runs at the same time as
 * the others. Each group plays the top stopped icon's animation and optional sound, waits for the
 * animation's length, then swaps in the substitute. When every reel is done, all substitute-marker
 * entities are removed. SubstituteIcons skips the animation and directly redraws one computed row
 * per reel. Both paths need _drawableIndex, which is resolved while the base Initialize sets up
 * entity indexes.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using ReelsEngine;
    using ReelsEngine.Components;
    using Slots.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Monosyne.Entities;
    using Index = Monosyne.Entities.Index;
    using Core;
    using TelmeRia.Slot.Actions.Sounds;
    using Shared.Slot.ReelEngineInfra;
    using Slots.Common.Utils.Machines;

    public class Slot124FreeSpinsIconOperationsComponent : Slot124IconOperationsComponent, IIconFreeSpinsOperationsComponent
    {
        /// <summary>
        /// Component index for the drawable id; both substitute paths write the substitute icon id
        /// through it.
        /// </summary>
        private Index _drawableIndex;

        protected override void InitializeEntitiesIndexes(Engine entitiesEngine)
        {
            // Keeps the base indexes used for reel movement, then adds the drawable index that
            // only this free-spins variant needs.
            base.InitializeEntitiesIndexes(entitiesEngine);

            _drawableIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        }

        public Task StartIconsAnimation(IEnumerable<Slot124NudgingData> nudgingItems)
        {
            // The returned task completes only after every reel's animation sequence and the final
            // marker cleanup have run.
            var group = GetSubstituteActions(nudgingItems);

            return _actionLauncher.StartActionAsync(group);
        }

        public Task SubstituteIcons(IEnumerable<Slot124NudgingData> nudgingItems, int substituteToIcon)
        {
            // All replacements run in one parallel group with no animation or sound, so every
            // listed reel changes in the same step.
            ParallelInterval group = new ParallelInterval(nudgingItems
                                                         .Select(item => GetSubstituteAction(item.Reel, GetIconRow(item), substituteToIcon))
                                                         .ToArray());

            return _actionLauncher.StartActionAsync(group);
        }

        private static int GetIconRow(Slot124NudgingData item)
        {
            // Corrected items and upward nudges use row 0; otherwise the row is the negated
            // direction. For example, an uncorrected item with Direction -2 gives row 2.
            return item.Corrected || item.Direction > 0 ? 0 : -item.Direction;
        }

        private AbstractIntervalAction GetSubstituteAction(int reel, int row, int substituteToIcon)
        {
            return new FuncIntervalAction(() =>
            {
                // The substitute id is looked up when the action runs, not when the group is
                // built.
                var substituteIcon = Slot124Constants.GetSubstituteId(substituteToIcon);

                var stopedEntity = _reelEngine.GetStopedEntity(reel, row);

                stopedEntity.Set(_drawableIndex, substituteIcon);
            });
        }

        private AbstractIntervalAction GetSubstituteActions(IEnumerable<Slot124NudgingData> nudgingItems)
        {
            // Only row 0 of each reel is animated here, whatever the item's direction.
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            foreach (var nudgingItem in nudgingItems)
            {
                actions.Add(GetSubstituteIconAction(nudgingItem.Reel, nudgingItem.IconIndex));
            }

            var substituteAction = new ParallelInterval(actions);

            var finalizeAction = new FuncIntervalAction(() =>
            {
                // Runs only after the whole parallel group has finished, so no reel's sequence
                // still needs the marked entities when they are removed.
                _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            });

            return new SequenceInterval(substituteAction, finalizeAction);
        }

        private AbstractIntervalAction GetSubstituteIconAction(int reel, int icon)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // The row-0 stopped entity is captured now and reused later by the animation start and
            // by the final drawable write.
            var stopEntity = _reelEngine.GetStopedEntity(reel, 0);

            var iconNode = _reelEngine.IconModel.Icon(icon, true);
            var iconAnimation = iconNode.GetAnimation();
            // The wait before substitution matches the icon animation's length; the int cast below
            // drops any fraction, so 1250.7 ms becomes 1250.
            float animationDuration = iconAnimation.DurationInMilliseconds;

            // The empty string is passed as the animation name to the reel engine's
            // StartAnimation.
            actions.Add(new FuncIntervalAction(() => _reelEngine.StartAnimation(stopEntity, string.Empty)));

            var iconSound = _reelEngine.IconModel.GetIconSound(icon);
            // Icons without a sound get no play action, and a zero-length placeholder takes the
            // place of the stop action at the end of the sequence.
            if (iconSound != null)
                actions.Add(new PlaySoundAction(iconSound));

            actions.Add(new SequenceInterval(
                new EmptyIntervalAction((int)animationDuration),
                new FuncIntervalAction(() => _reelEngine.SubstituteEntity(reel, 0, icon, Slot124Constants.GetSubstituteId(icon))),
                new FuncIntervalAction(() =>
                {
                    // The filter is resolved inside the action, after SubstituteEntity has run, so
                    // it sees the entities that are marked at that moment.
                    Index filterIndex = _reelEngine.EntitiesEngine.GetComponentIndex(SubstituteSystem.SubstituteMarker);
                    Filter entitiesFilter = _reelEngine.EntitiesEngine.GetFilterByIndex(new[] { filterIndex });
                    foreach (var entity in _reelEngine.EntitiesEngine.GetEntities(entitiesFilter).Array)
                    {
                        _reelEngine.StopAnimation(entity, string.Empty);
                    }
                }),
                new FuncIntervalAction(() =>
                {
                    // The drawable is switched only after the marked animations are stopped, so
                    // the reel keeps showing the substitute id.
                    stopEntity.Set(_drawableIndex, Slot124Constants.GetSubstituteId(icon));
                }),
                (iconSound == null) ? new EmptyIntervalAction(0) : (AbstractIntervalAction)new StopSoundAction(iconSound)));

            return new ParallelInterval(actions);
        }
    }
}
