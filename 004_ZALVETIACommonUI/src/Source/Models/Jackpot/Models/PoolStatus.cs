/*
 * Pool status, with upper-case Value strings for active at 0 and closed at 1.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Jackpot
{
    public enum PoolStatus
    {
        [Value("ACTIVE")]
        Active = 0,
        [Value("CLOSED")]
        Closed = 1
    }
}
