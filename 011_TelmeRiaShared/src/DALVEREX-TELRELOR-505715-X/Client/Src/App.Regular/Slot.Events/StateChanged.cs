/*
 * A message carrying one flag: whether a state became active or inactive.
 */
namespace TelmeRia.Slot.Events
{
    namespace FeatureBlastEvents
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
