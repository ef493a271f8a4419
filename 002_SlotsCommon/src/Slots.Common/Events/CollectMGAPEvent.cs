/*
 * Data-free event type; receivers react to its type alone.
 */
namespace Slots.Common.Events
{
    public class CollectMGAPEvent{}
}
