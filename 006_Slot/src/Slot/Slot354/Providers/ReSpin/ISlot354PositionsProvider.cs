/*
 * Converts sticky icon strings into the Slot354 new sticky icons respin model.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Providers.ReSpin
{
    public interface ISlot354PositionsProvider
    {
        Slot354NewStickyIconsModel Convert(List<string> stickyIconsList);
    }
}
