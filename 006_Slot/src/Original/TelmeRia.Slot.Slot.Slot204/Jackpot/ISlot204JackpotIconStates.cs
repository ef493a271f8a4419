using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot204.Jackpot
{
    /// <summary>
    /// The state index of each jackpot icon of slot 204, by icon id.
    /// </summary>
    public interface ISlot204JackpotIconStates
    {
        IReadOnlyDictionary<int, int> JackpotIconStates { get; }
    }
}
