/*
 * Feature bet messages: Enable carries an on/off flag, and BetChanged carries nothing but a change
 * signal.
 */
namespace TelmeRia.Slot.Components.FeatureBet
{
    public class FeatureBetEvents
    {
        public class Enable
        {
            public bool IsEnabled { get; }
            public Enable(bool value)
            {
                IsEnabled = value;
            }
        }
        
        public class BetChanged
        {
        }
    }
}
