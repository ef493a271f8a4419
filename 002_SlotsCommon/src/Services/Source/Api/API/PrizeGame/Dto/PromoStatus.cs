/*
 * Names the promo statuses. Active is 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.PrizeGame
{
    public enum PromoStatus
    {
        [Value("ACTIVE")]
        Active,
        [Value("CLOSED")]
        Closed
    }
}
