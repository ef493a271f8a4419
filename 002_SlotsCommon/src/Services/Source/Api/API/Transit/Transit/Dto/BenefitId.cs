/*
 * Names benefit ids. CoinPackages is 1, so the default 0 is unnamed.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Trs
{
    public enum BenefitId
    {
        CoinPackages = 1
    }
}
