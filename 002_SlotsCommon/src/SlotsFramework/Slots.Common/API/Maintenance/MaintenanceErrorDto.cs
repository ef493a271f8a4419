/*
 * Immutable holder for a maintenance error's description text, which is set once through the
 * constructor.
 */
namespace Slots.Common.API.Maintenance
{
    public class MaintenanceErrorDto
    {
        public string Description { get; }

        public MaintenanceErrorDto(string description)
        {
            Description = description;
        }
    }
}
