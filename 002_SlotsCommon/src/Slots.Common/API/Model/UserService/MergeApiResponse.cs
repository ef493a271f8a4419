/*
 * Merge result holding untyped base items and the destination user id.
 */
namespace Slots.Common.API.Model.UserService
{
    public class MergeApiResponse
    {
        public object[] BaseItems { get; set; }
        public long DestinationUserId { get; set; }
    }
}
