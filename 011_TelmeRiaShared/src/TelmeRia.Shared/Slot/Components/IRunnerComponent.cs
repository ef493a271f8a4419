using TelmeRia.Core;

namespace TelmeRia.Slot.Components
{
    /// <summary>
    /// The main goal of this interface is to extend the class by state machine functionality.
    /// </summary>
    [System.Obsolete("Don't use this interface, use state machine transitions", false)]
    public interface IRunnerComponent
    {
        /// <summary>
        /// The main goal of this method is to defines the functional.
        /// </summary>
        void Run(Awaiter<bool> awaiter);
    }
}
