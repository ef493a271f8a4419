using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot124
{
    /// <summary>The free spins icons of slot 124's nudging: their animation and their substitution by another icon.</summary>
    public interface IIconFreeSpinsOperationsComponent : IIconOperationsComponent
    {
        Task StartIconsAnimation(IEnumerable<Slot124NudgingData> nudgingItems);

        Task SubstituteIcons(IEnumerable<Slot124NudgingData> nudgingItems, int substituteToIcon);
    }
}
