using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot221
{
    /// <summary>The Slot221 bonus: its icons and the delay after it.</summary>
    public interface ISlot221BonusConfig
    {
        IList<int> BonusIconIds { get; }
        int AfterBonusDelay { get; }
    }

    /// <summary>The progressive ids of the Slot221 jackpot icons.</summary>
    public interface ISlot221JackpotConfig
    {
        IDictionary<int, int> JackpotIconsProgressIds { get; }
    }

    /// <summary>The low icons of Slot221.</summary>
    public interface ISlot221LowIconsConfig
    {
        IList<int> LowIcons { get; }
    }
}
