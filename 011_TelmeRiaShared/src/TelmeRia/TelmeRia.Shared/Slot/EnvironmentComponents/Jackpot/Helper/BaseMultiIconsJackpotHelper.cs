/*
 * Treats an icon as a jackpot icon when its id appears in the list the derived class supplies.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper
{
    public abstract class BaseMultiIconsJackpotHelper : BaseJackpotHelper
    {
        public abstract IList<int> JackpotIconIds { get; }

        public override bool IsJackpotIcon(int icon)
        {
            return JackpotIconIds.Contains(icon);
        }
    }
}
