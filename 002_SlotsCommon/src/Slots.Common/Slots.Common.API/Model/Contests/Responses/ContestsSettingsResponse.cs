/*
 * Contest settings extending BaseResponse: allowed client type ids, an AvailableInSa flag, and the
 * level contests open from.
 */
using Slots.Common.Network;
namespace Slots.Common.API.Model.Contests
{
    public class ContestsSettingsResponse : BaseResponse
    {
        public int[] AvailableClientTypes { get; set; }
        public bool AvailableInSa { get; set; }
        public int ContestsAvailableFromLevel { get; set; }
    }
}
