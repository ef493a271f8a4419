namespace TelmeRia.Shared.Slot.Events
{
    /// <summary>The footer's controls were enabled or disabled.</summary>
    public class FooterControlsEnabledEvent
    {
        public FooterControlsEnabledEvent(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }
}
