using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;

namespace Slots.Common.ShiftedCounter
{
    /// <summary>
    /// Makes its action each time it begins (a repeated counter shift makes a new shift from the counter's current value),
    /// where OnceFactoredLazyAction makes it only once.
    /// </summary>
    public class MultipleFactoredLazyAction : AbstractIntervalAction, ISkippableAction
    {
        private readonly Func<AbstractIntervalAction> _actionFactory;
        private AbstractIntervalAction _action;

        public MultipleFactoredLazyAction(Func<AbstractIntervalAction> actionFactory)
        {
            _actionFactory = actionFactory;
        }

        public override void Begin()
        {
            base.Begin();

            _action = _actionFactory();
            _action.Begin();
        }

        public override void End()
        {
            _action?.End();

            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            _action.Step(lastupdatetime);
            return _action.IsDone;
        }

        public void Skip()
        {
            End();
        }
    }
}
