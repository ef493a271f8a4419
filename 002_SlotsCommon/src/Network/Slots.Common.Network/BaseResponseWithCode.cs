/*
 * Response shape carrying only an integer Code; marked obsolete so other callers get a compiler
 * warning.
 */
using System;

namespace Slots.Common.Network
{
    [Obsolete("Hack only for PersonalOffers2Api. Do not use it in other APIs")]
    public class BaseResponseWithCode
    {
        public int Code { get; set; }
    }
}
