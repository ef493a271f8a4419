/*
 * Reuses the milestone info response shape unchanged as a state message.
 */
namespace Slots.Common.API.Model.Legions.Messages
{
    public class LegionsMilestoneStateMessageResponse : LegionsMilestoneInfoResponse
    {
    }
}
