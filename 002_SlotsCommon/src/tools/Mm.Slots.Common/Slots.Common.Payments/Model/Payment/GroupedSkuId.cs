/*
 * Ids for grouped SKUs; each Value string is the member's number written out, with None set to -1.
 */
using Monosyne.Ext;

namespace Slots.Common.Payments.Model.Payment
{
    public enum GroupedSkuId
    {
        [Value("-1")]
        None = -1,

        [Value("1")]
        MassFreeSpins = 1,

        [Value("2")]
        PowerPlaySpins = 2,
    }
}
