/*
 * Reuses the received-cycle shape unchanged as a cycle state message.
 */
namespace Slots.Common.API.Model.Legions.Messages
{
    public class LegionsCycleStateMessageResponse : LegionsReceivedCycleResponse
    {
    }
}
