/*
 * The multi-icon form of the base jackpot helper, adding a list of jackpot icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper
{
    public interface IMultiIconsJackpotHelper : IBaseJackpotHelper
    {
        IList<int> JackpotIconIds { get; }
    }
}
