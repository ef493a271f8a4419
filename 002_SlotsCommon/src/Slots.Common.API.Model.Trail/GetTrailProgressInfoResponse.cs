/*
 * Reply holding an array of trail game progress items.
 */
using Slots.Common.API.Model.Trail.ServiceDto;

namespace Slots.Common.API.Model.Trail
{
    public class GetTrailProgressInfoResponse
    {
        public TrailGameProgressResponseItem[] ProgressInfoList { get; set; }
    }
}
