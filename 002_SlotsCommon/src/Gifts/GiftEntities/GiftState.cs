/*
 * A flag set of gift actions; CanCollectAndGiftBack is 1 + 2 = 3, both flags together.
 */
using Slots.Common.Helpers;
using System;

namespace Slots.Common.Entities.Gifts
{
    [Flags]
    public enum GiftState
    {
        [Value("up4")]
        None = 0,
        [Value("up")]
        CanCollect = 1,
        [Value("up2")]
        CanGiftBack = 2,
        [Value("up3")]
        CanCollectAndGiftBack = CanCollect + CanGiftBack //need for views 
    }
}
