/*
 * Base action that waits for a reel engine event. Build returns one WaitAction shared by each
 * instance, and subclasses call StopWait to set its Skip flag and end the wait.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    public abstract class ReelEngineEventAction : BaseAction
    {
        protected readonly WaitAction WaitAction = new WaitAction();

        protected void StopWait()
        {
            WaitAction.Skip = true;
        }

        protected override AbstractIntervalAction Build()
        {
            return WaitAction;
        }
    }
}
