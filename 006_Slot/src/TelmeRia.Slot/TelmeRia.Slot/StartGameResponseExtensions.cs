using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Reads the start game response of a slot.
    /// </summary>
    public static class StartGameResponseExtensions
    {
        /// <summary>The price of a cash icon: its first prize in the pay table (0 when the pay table has no such icon).</summary>
        public static long GetIconPrice(this StartGameResponse response, int iconId)
        {
            return response.Paytable.TryGetValue(iconId, out var payTableItem) ? payTableItem.Prizes.FirstOrDefault() : 0;
        }
    }
}
