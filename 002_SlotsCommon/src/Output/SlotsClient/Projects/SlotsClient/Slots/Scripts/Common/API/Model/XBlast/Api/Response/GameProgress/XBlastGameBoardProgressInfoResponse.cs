/*
 * One board's progress: board id, final bundle id and cycle id.
 */
namespace Slots.Common.API.Model.XBlast.Api.Response.GameProgress
{
    public class XBlastGameBoardProgressInfoResponse
    {
        public long Id { get; set; }

        public long FinalBundleId { get; set; }

        public int CycleId { get; set; }
    }
}
