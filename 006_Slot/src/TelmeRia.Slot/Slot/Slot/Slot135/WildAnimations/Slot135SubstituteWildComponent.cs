using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common;
using ReelsEngine;
using ReelsEngine.Components;
using Slots.Common.Utils;
using Index = Monosyne.Entities.Index;
namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135SubstituteWildComponent : Slot134SubstituteWildComponent
    {
        /// <summary>
        /// Extra wait in milliseconds added after the surrogate icon's animation before the final
        /// icon is set.
        /// </summary>
        private const int SubstituteAnimDelay = 100;
        /// <summary>
        /// Used as an empty action inside the per-icon parallel group, so that phase lasts at least
        /// 500 ms even when no icons are found.
        /// </summary>
        private const int SubstituteIconDelay = 500;
        private readonly Slot135FairyAnimationComponent _fairyAnimation;
        private readonly int _surrogateIconId;

        public Slot135SubstituteWildComponent(IIconsFinder iconFinder, ISubstituteIconsHolder substituteIcons, Slot135FairyAnimationComponent fairyAnimation, int surrogateIconId) : base(iconFinder, substituteIcons)
        {
            _fairyAnimation = fairyAnimation;
            _surrogateIconId = surrogateIconId;
        }

        /// <summary>
        /// Virtual offset applied to an icon's drawable index, for example 20 becomes 4. The result
        /// is only handed to the substitute holder's GetSubstituteIconId.
        /// </summary>
        protected virtual int CorrectIconId(int id)
        {
           return id - 16;
        }
        protected override AbstractIntervalAction GetSubstituteActions(IEnumerable<IconIndex> icons)
        {
            List<AbstractIntervalAction> list = new List<AbstractIntervalAction>();
            list.Add(new EmptyIntervalAction(SubstituteIconDelay));
            foreach (IconIndex icon in icons)
            {
                list.Add(GetSubstituteIconAction(icon));
            }
            // The wild activator start runs in parallel with the whole fairy, substitution and
            // big-icon sequence rather than before it.
            var substituteIconsAction = new ParallelInterval(new FuncIntervalAction(
                    () => { MachineEnvironment.WildActivator.Start(2, 1, 15, int.MaxValue); }),
                new SequenceInterval(AnimationBeforeSubstitute(), new ParallelInterval(list), new FuncIntervalAction(SubstituteOnBigIcon)));

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            // The fire-once subscription detaches after the first Done, so PopupIsClosed is sent
            // once per built action.
            EventUtils.SubscribeFireOnceEvent(
                a => substituteIconsAction.Done += a,
                a => substituteIconsAction.Done -= a,
                () => MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>());

            return substituteIconsAction;
        }

        private AbstractIntervalAction AnimationBeforeSubstitute()
        {
            return new SequenceInterval(new List<AbstractIntervalAction>()
            {
                _fairyAnimation.GetFairyAnim(),
            });
        }

        protected override AbstractIntervalAction GetSubstituteIconAction(IconIndex iconIndex)
        {
            // The shifted id is what the last step of the sequence below passes to the substitute
            // holder.
            iconIndex.DrawableIndex = CorrectIconId(iconIndex.DrawableIndex);

            var actionList = new List<AbstractIntervalAction>();
            // Looked up when the action is built; the lambdas below act on this captured entity
            // when they run.
            Entity stopedEntity = _reelEngine.GetStopedEntity(iconIndex.Reel, iconIndex.Line);
            // animName holds the surrogate icon's animation duration in milliseconds. For example,
            // 1200 ms gives a wait of 1200 + 100 = 1300 ms below.
            var animName = _iconModel.Icon(_surrogateIconId, true, 0).GetAnimation(string.Empty).DurationInMilliseconds;
            var playerNode = _iconModel.GetIconSound(_surrogateIconId);
            if (playerNode != null)
            {
                actionList.Add(new PlaySoundAction(playerNode));
            }
            // Steps in order: show the surrogate icon, start its animation, wait, set the
            // substitute id, stop the sound. The play-sound action runs in parallel with this
            // sequence.
            actionList.Add(new SequenceInterval(
                new FuncIntervalAction(() => stopedEntity.Set(_drawableIndex, _surrogateIconId)),
                new FuncIntervalAction(() =>
                    _reelsGame.ReelEngine.StartAnimation(stopedEntity, string.Empty, null)),
                new EmptyIntervalAction((int) animName + SubstituteAnimDelay),
                new FuncIntervalAction(() =>
                    stopedEntity.Set(_drawableIndex, _substituteIcons.GetSubstituteIconId(iconIndex.DrawableIndex))),
                playerNode == null
                    ? new EmptyIntervalAction()
                    : new StopSoundAction(playerNode)
            ));
            return new ParallelInterval(actionList);
        }

        /// <summary>
        /// Runs after every icon substitution has finished. It sets the same drawable 32 on reel 2,
        /// position 2 that the sticky wild uses, then removes all entities carrying the substitute
        /// marker.
        /// </summary>
        private void SubstituteOnBigIcon()
        {
            Index componentIndex = _reelsGame.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _reelsGame.ReelEngine.GetStopedEntity(2, 2).Set(componentIndex, 32);
            _engine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
