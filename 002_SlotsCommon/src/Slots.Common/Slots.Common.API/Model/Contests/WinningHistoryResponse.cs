/*
 * Wraps the user's contest winning history items as an enumerable.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Contests
{
    public class WinningHistoryResponse
    {
        public IEnumerable<WinningHistoryItem> HistoryItems { get; set; }
    }
}
