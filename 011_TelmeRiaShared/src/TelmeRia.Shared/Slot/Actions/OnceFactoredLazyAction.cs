/*
 * Wraps an interval action that is made by a factory on the first Begin and reused on every later
 * Begin. Begin, Step and End are passed on to it, and it is done when the wrapped action is done.
 * Skip simply ends it.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;

namespace TelmeRia.Slot.Actions
{
    public class OnceFactoredLazyAction : AbstractIntervalAction, ISkippableAction
    {
        private readonly Func<AbstractIntervalAction> _actionFactory;
        private AbstractIntervalAction _action;

        public OnceFactoredLazyAction(Func<AbstractIntervalAction> actionFactory)
        {
            _actionFactory = actionFactory;
        }

        public override void Begin()
        {
            base.Begin();

            // The factory is called only once. Restarting begins the same wrapped instance again.
            _action = _action ?? _actionFactory();
            _action.Begin();
        }

        public override void End()
        {
            _action?.End();

            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // Passes the lastupdatetime argument to Step and ignores elapsedtime.
            _action.Step(lastupdatetime);
            return _action.IsDone;
        }

        public void Skip()
        {
            End();
        }
    }
}
