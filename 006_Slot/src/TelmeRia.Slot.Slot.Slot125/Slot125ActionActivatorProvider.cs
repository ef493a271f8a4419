/*
 * Pools ActionActivator objects that share one frame pulse, and runs interval actions on them.
 * StartAction takes an activator from the stack, or creates one when the stack is empty, and marks
 * it active. It also hooks the action's Done so the activator goes back to the pool, and returning
 * the last active one raises AllAnimationsCompleted. Stop, End and Pause apply to whatever
 * activators are active at the time of the call, and Started tells whether any are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Actions;

namespace TelmeRia.Slot.Slot.Slot125
{
    class Slot125ActionActivatorProvider
    {
        private readonly Stack<ActionActivator> _availableActivators = new Stack<ActionActivator>();
        private readonly List<ActionActivator> _activeActivators = new List<ActionActivator>();
        private readonly IFramePulse _framePulse;

        public event Action AllAnimationsCompleted;

        public Slot125ActionActivatorProvider(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public void Stop()
        {
            _activeActivators.ForEach(x => x.Stop());
        }

        public void End()
        {
            // Iterates over a snapshot, so an activator can leave _activeActivators during the
            // loop without breaking the enumeration.
            _activeActivators.ToList().ForEach(x => x.End());
        }

        public void Pause(bool paused)
        {
            _activeActivators.ForEach(x => x.Pause = paused);
        }

        public bool Started => _activeActivators.Count > 0;

        public void StartAction(AbstractIntervalAction action, Action doneAction = null)
        {
            var activator = GetActionActivator();
            Action onDone = null;

            // The handler removes itself from Done, so the same activator is not returned to the
            // pool twice if the action fires Done again. doneAction runs before the activator is
            // released.
            onDone = () =>
            {
                doneAction?.Invoke();
                ReturnActivator(activator);
                action.Done -= onDone;
            };

            action.Done += onDone;
            activator.Action = action;
            activator.Start();
        }

        private ActionActivator GetActionActivator()
        {
            // The pool grows only on demand and nothing here ever removes an activator, so its
            // size equals the largest number of actions that were running at once.
            if (_availableActivators.Count == 0)
            {
                _availableActivators.Push(new ActionActivator(_framePulse));
            }

            var activator = _availableActivators.Pop();
            _activeActivators.Add(activator);

            return activator;
        }

        private void ReturnActivator(ActionActivator activator)
        {
            _activeActivators.Remove(activator);

            // Raised before the activator is pushed back, as soon as the active list becomes
            // empty. With two running actions, only the second completion fires it.
            if (_activeActivators.Count == 0)
            {
                AllAnimationsCompleted?.Invoke();
            }

            _availableActivators.Push(activator);
        }
    }
}
