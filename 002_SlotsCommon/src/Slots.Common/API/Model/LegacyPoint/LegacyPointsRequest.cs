/*
 * Request carrying the id of the user whose legacy points are wanted.
 */
namespace Slots.Common.API.Model.LegacyPoint
{
    public class LegacyPointsRequest
    {
        public long requestedUserId;
    }
}
