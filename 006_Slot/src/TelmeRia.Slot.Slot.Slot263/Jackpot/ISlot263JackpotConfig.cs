/*
 * Internal by default, this exposes the progressive jackpot ids as an integer list.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    interface ISlot263JackpotConfig
    {
        IList<int> JackpotProgressiveIds { get; }
    }
}
