/*
 * Builds its inner action only in Begin or RunToEndAsync, then drives that action through Step and
 * takes its duration as its own. If the build returns null, the action finishes on its first Step.
 */
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Core.Actions
{
    /// <summary>An action that builds the action it runs when it begins (so it reads the state of that moment).</summary>
    public abstract class BaseAction : AbstractIntervalAction
    {
        private AbstractIntervalAction _action;

        protected abstract AbstractIntervalAction Build();

        public override void Begin()
        {
            base.Begin();
            _action = Build();
            if (_action == null) return;
            _action.Begin();
            // Copied after the inner Begin, so the outer duration is known only once the action
            // has started.
            DurationInMilliseconds = _action.DurationInMilliseconds;
        }

        public override void Step(float elapsedMs)
        {
            if (_action == null)
            {
                IsDone = true;
                return;
            }
            _action.Step(elapsedMs);
            if (!_action.IsDone) return;
            // The inner action is ended here, once, before this action reports done.
            _action.End();
            IsDone = true;
        }

        public override void Stop()
        {
            _action?.Stop();
            base.Stop();
        }

        public override async Task RunToEndAsync()
        {
            // Builds again instead of reusing an action from Begin, so each run reads the state at
            // its own start.
            base.Begin();
            _action = Build();
            if (_action != null) await _action.RunToEndAsync();
            End();
        }
    }
}
