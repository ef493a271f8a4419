using Monosyne.Actions.Interval;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>An action that lasts until it is told to go on (Skip = true), e.g. from an event it waits for.</summary>
    public class WaitAction : AbstractIntervalAction
    {
        public bool Skip { get; set; }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => Skip;
    }
}
