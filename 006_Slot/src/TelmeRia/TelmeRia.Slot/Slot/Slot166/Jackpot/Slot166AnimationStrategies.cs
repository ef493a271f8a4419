using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Utils;

namespace TelmeRia.Slot.Slot.Slot166.Jackpot
{
    /// <summary>How the social jackpot items show their new prizes: the changes are added, then played together.</summary>
    public interface IAnimationStrategy
    {
        void AddAction(Slot166JackpotItem item, long oldPrize, long newPrize);

        void ProcessActions();

        void Deinitialize();
    }

    /// <summary>Each item's prize counts from the old value up to the new one, all items at once, on the frame pulse.</summary>
    public class CountAnimationStrategy : IAnimationStrategy
    {
        // counting time in milliseconds (a guess)
        private const float CountingTime = 1000f;

        private readonly ActionActivator _activator;
        private readonly List<AbstractAction> _actions = new List<AbstractAction>();

        public CountAnimationStrategy(IFramePulse framePulse)
        {
            _activator = new ActionActivator(framePulse);
        }

        public void AddAction(Slot166JackpotItem item, long oldPrize, long newPrize)
        {
            var action = new InterpolateIntervalAction<double>().WithParameters(CountingTime, oldPrize, newPrize,
                MathHelper.LinearInterpolation, x => item.SetText(Math.Round(x).ToCommaSeparatedString()));
            _actions.Add(action);
        }

        public void ProcessActions()
        {
            if (_actions.Count == 0)
                return;

            _activator.Stop();
            _activator.Action = new ParallelInterval(_actions.ToArray());
            _actions.Clear();
            _activator.Start();
        }

        public void Deinitialize()
        {
            _activator.Stop();
        }
    }

    /// <summary>The items show their new prizes at once (the prizes the panel starts with).</summary>
    public class NoAnimationStrategy : IAnimationStrategy
    {
        private readonly List<Action> _actions = new List<Action>();

        public void AddAction(Slot166JackpotItem item, long oldPrize, long newPrize)
        {
            _actions.Add(() => item.SetText(((double)newPrize).ToCommaSeparatedString()));
        }

        public void ProcessActions()
        {
            _actions.ForEach(a => a());
            _actions.Clear();
        }

        public void Deinitialize()
        {
            _actions.Clear();
        }
    }
}
