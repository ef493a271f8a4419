/*
 * An event with no data, so only its type tells a receiver anything.
 */
namespace Slots.Common.API.Maintenance
{
    public class MaintenanceModeEvent
    {
        public MaintenanceModeEvent()
        {
        }
    }
}
