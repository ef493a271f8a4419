using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    public abstract class ActionBuilder<T> where T : ActionBuilder<T>
    {
        private readonly BuildType _buildType;

        protected List<AbstractIntervalAction> Actions = new List<AbstractIntervalAction>();

        public ActionBuilder(BuildType buildType = BuildType.Standalone)
        {
            _buildType = buildType;
        }

        public T AddSequence(Action<T> buildAction)
        {
            var innerBuilder = GetInnerBuilder(BuildType.Sequential);
            buildAction(innerBuilder);
            Actions.Add(innerBuilder.Build());

            return (T)this;
        }
        
        public T AddParallel(Action<T> buildAction)
        {
            var innerBuilder = GetInnerBuilder(BuildType.Parallel);
            buildAction(innerBuilder);
            Actions.Add(innerBuilder.Build());

            return (T)this;
        }

        public T AddSeries(Action<T> buildAction)
        {
            var innerBuilder = GetInnerBuilder(BuildType.Series);
            buildAction(innerBuilder);
            Actions.Add(innerBuilder.Build());

            return (T)this;
        }

        public T AddCustom(AbstractIntervalAction customAction)
        {
            Actions.Add(customAction);
            return (T)this;
        }

        public T AddCustomIf(AbstractIntervalAction customAction, Func<bool> condition)
        {
            if (condition())
            {
                Actions.Add(customAction);
            }
            return (T)this;
        }

        public T AddConditional(AbstractIntervalAction trueAction, AbstractIntervalAction falseAction, Func<bool> condition)
        {
            Actions.Add(condition() ? trueAction : falseAction);
            return (T)this;
        }

        public T AddDelay(int durationInMilliseconds)
        {
            AddCustom(new DelayAction(durationInMilliseconds));
            return (T)this;
        }

        public T AddDelay(Func<int> durationInMilliseconds)
        {
            return AddDelay(durationInMilliseconds());
        }

        public T AddDelayIf(int delay, Func<bool> condition)
        {
            AddCustomIf(new DelayAction(delay), condition);

            return (T)this;
        }

        protected void BuildInnerAction(Action<T> buildAction, BuildType type)
        {
            var innerBuilder = GetInnerBuilder(type);
            buildAction(innerBuilder);
            Actions.Add(innerBuilder.Build());
        }

        protected abstract T GetInnerBuilder(BuildType type);

        public AbstractIntervalAction Build()
        {
            return Build(Actions, _buildType);
        }

        protected AbstractIntervalAction Build(List<AbstractIntervalAction> actions, BuildType type)
        {
            if (actions.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            switch (type)
            {
                case BuildType.Standalone:
                    return actions.Count == 1 ? actions[0] : new SequenceInterval(actions);
                case BuildType.Sequential:
                case BuildType.Corotine:
                case BuildType.Lazy:
                case BuildType.Safe:
                case BuildType.Basic:
                case BuildType.Regular:
                case BuildType.Act:
                case BuildType.Fast:
                case BuildType.ForceNoWin:
                case BuildType.Enqueue:
                case BuildType.QuickStop:
                case BuildType.ReelStop:
                case BuildType.Both:
                case BuildType.Incremental:
                case BuildType.Synced:
                case BuildType.Shuffle:
                case BuildType.WinLines:
                // slot 268's stop: the reels stop one after another (guess)
                case BuildType.Freespins:
                // slot 409's free spins stop: each reel stops and is waited for, one after another (guess)
                case BuildType.WithoutWaitUnfreezeReels:
                // slot 339's free spins stop: its reels stop one after another (guess)
                case BuildType.Animation:
                // slot 278's (and 279's) stop of a spin that is no free spin: its reels stop one after another (guess)
                case BuildType.NotFreeSpins:
                // slot 320's bonus reel stop: its speed changes, delays, stop and wait, in turn (guess)
                case BuildType.Cascade:
                // slot 317's free spins reel stop (its delay, the stop and its wait, in turn)
                case BuildType.Sequence:
                // slot 356's (and 385's) re-spin stop of an engine and its reels: in turn (guess)
                case BuildType.Line:
                // slot 349's re-spin start and stop of an engine (clear lines, its reels, the anticipator): in turn (guess)
                case BuildType.Overwrite:
                // slot 336's re-spin start and stop of a row engine's reels: in turn (guess)
                case BuildType.Multi:
                // slot 290's re-spin trigger stop of its regular engine's reels: in turn (guess)
                case BuildType.Unlockable:
                // slot 290's re-spin stop of an engine (its stop sound hook first, then its reels) and of its reels: in turn (guess)
                case BuildType.CustomFirst:
                case BuildType.Standard:
                    return new SequenceInterval(actions);
                case BuildType.Parallel:
                case BuildType.All:
                case BuildType.ForceInstantImmediately:
                case BuildType.SlotSynchronized:
                case BuildType.PlayNow:
                case BuildType.Async:
                // slot 384's start actions: all at once (guess)
                case BuildType.Eager:
                // slot 354's start spin and re-spin start actions: the reels start together (guess)
                case BuildType.StartSpin:
                case BuildType.ParallelWithDelay:
                    return new ParallelInterval(actions);
                case BuildType.Series:
                    return new SeriesAction(actions);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
