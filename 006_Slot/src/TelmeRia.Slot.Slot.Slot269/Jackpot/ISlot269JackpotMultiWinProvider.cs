/*
 * Returns the jackpots won as a list of JackpotItemMessage entries.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot269.Jackpot
{
    public interface ISlot269JackpotMultiWinProvider
    {
        IList<JackpotItemMessage> GetJackpotsWon();
    }
}
