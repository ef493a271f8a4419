/*
 * Declares conversion of a list of sticky icon strings into a new sticky icons model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.Providers.StartGame;

public interface ISlot336PositionsProvider
{
    Slot336NewStickyIconsModel Convert(List<string> stickyIconsList);
}
