/*
 * XBlast progress: a board run id, the current board id and progress entries for each board.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.XBlast.Api.Response.GameProgress
{
    public class XBlastGameProgressResponse
    {
        public int BoardRunId { get; set; }

        public long CurrentBoardId { get; set; }

        public IEnumerable<XBlastGameBoardProgressInfoResponse> Boards { get; set; }
    }
}
