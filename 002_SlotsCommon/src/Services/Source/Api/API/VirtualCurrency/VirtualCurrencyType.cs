/*
 * Virtual currency ids whose Value strings are the same numbers written as text, so Gems is 40000
 * and serializes as "40000". Undefined and Unknown share 0 and the string "0", so they are one
 * enum value.
 */
using Monosyne.Ext;
using Monosyne.Ext.Data;
using Monosyne.Ext.Data.Serialization;

namespace Slots.Common.API.Model.VirtualCurrency
{
    public enum VirtualCurrencyType
    {
        [Value("0")]
        Undefined = 0,
        [Value("20000")]
        PalaceGoldies = 20000,
        [Value("20001")]
        PalaceMasks   = 20001,
        [Value("30000")]
        Free          = 30000,
        [Value("40000")]
        Gems          = 40000,
        [Value("40001")]
        TogaTokens    = 40001,
        [Value("10000")]
        Coins         = 10000,
        [Value("10001")]
        Money         = 10001,
        // The same currency under the name other screens read it by
        [Value("0")]
        Unknown       = Undefined,
    }
}
