/*
 * Holds a sequence of card ids, a long coin amount and a request id string; it has no behavior.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class AlbumRestartResponse
    {
        public IEnumerable<int> CardIds { get; set; }
        public long Coins { get; set; }
        public string RequestId { get; set; }
    }
}
