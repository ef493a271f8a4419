/*
 * Immutable event naming the machine by game subtype id.
 */
namespace Slots.Common.Events
{
    public class OpenMachineEvent
    {
        public int GameSubTypeId { get; }

        public OpenMachineEvent(int gameSubTypeId)
        {
            GameSubTypeId = gameSubTypeId;
        }
    }
}
