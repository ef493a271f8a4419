using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    /// <summary>
    /// Immediately stop provider.
    /// </summary>
    public interface IImmediatelyStopProvider
    {
        /// <summary>
        /// Interval action.
        /// </summary>
        AbstractIntervalAction WaitForStopAction { get; }
        
        /// <summary>
        /// Sets stop action.
        /// </summary>
        void SetStopAction();
    }
}
