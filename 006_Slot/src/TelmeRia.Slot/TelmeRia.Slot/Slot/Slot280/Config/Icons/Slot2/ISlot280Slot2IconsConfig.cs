/*
 * Supplies icon settings for the second slot, which splits several categories into small and big
 * variants. It has separate id lists for big icons, small and big jackpots, and small and big
 * sticky icons, plus a dimmed list.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2
{
    public interface ISlot280Slot2IconsConfig
    {
        string IconsFileName { get; }

        IList<int> RegularIconsIds { get; }
        IList<int> DimmedIconsIds { get; }
        IList<int> BigIconsIds { get; }
        IList<int> SuperIconsIds { get; }
        IList<int> ScatterIconsIds { get; }
        IList<int> LandedIconsIds { get; }
        IList<int> CashIconsIds { get; }
        IList<int> SmallJackpotIconsIds { get; }
        IList<int> BigJackpotIconsIds { get; }

        IList<int> SmallStickyIconsIds { get; }
        IList<int> BigStickyIconsIds { get; }

        /// <summary>
        /// Single ids, unlike the lists above; the frame ids and the moon ids each come as a small
        /// and big pair.
        /// </summary>
        int EmptyIconId { get; }
        int SmallStickyFrameIconId { get; }
        int BigStickyFrameIconId { get; }
        int SmallStickyMoonIconId { get; }
        int BigStickyMoonIconId { get; }

        ISlot280IconsReplaceConfig IconsReplaceConfig { get; }
    }
}
