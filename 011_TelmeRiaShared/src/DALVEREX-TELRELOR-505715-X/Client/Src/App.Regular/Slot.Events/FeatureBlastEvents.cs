namespace TelmeRia.Slot.Events
{
    public class FeatureBlastEvents
    {
        public class StateChanged
        {
            public bool Active { get; }

            public StateChanged(bool active)
            {
                Active = active;
            }
        }
    }
}
