/*
 * Sources a cashback can come from, each paired with a Value string whose case, hyphens and spaces
 * differ from the member name; Unknown is 0 and the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Cashback
{
    public enum CashbackSourceType
    {
        [Value("UNKNOWN")]
        Unknown = 0,
        [Value("WHEEL-SERVICE")]
        WHEELSERVICE = 1,
        [Value("PET-CLUB-SERVICE")]
        PETCLUBSERVICE = 2,
        [Value("JOURNEY")]
        JOURNEY = 3,
        [Value("payment")]
        PAYMENT = 4,
        [Value("BOSS Batch Operation")]
        BOSSBATCHOPERATION = 5,
        [Value("test")]
        TEST = 6
    }
}
