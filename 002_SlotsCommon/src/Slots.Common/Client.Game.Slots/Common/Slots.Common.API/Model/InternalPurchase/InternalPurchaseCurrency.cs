/*
 * Currency codes for internal purchases; each Value attribute repeats the member's numeric value
 * as a string, for example Stars is 20000 and "20000".
 */
using Monosyne.Ext;
namespace Slots.Common.API.Model.InternalPurchase
{
    public enum InternalPurchaseCurrency
    {
        [Value( "0" )]
        Undefined = 0,
        [Value( "20000" )]
        Stars = 20_000,
        [Value( "30000" )]
        FreeState = 30_000,
    }
}
