/*
 * Empty class used purely as a typed notification.
 */
namespace Slots.Common.Events
{
    public class MachineStageRunFailedEvent
    {
    }
}
