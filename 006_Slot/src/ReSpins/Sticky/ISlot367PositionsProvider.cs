/*
 * Converts a list of sticky icon strings into the Slot367 new sticky icons model.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public interface ISlot367PositionsProvider
    {
        Slot367NewStickyIconsModel Convert(
            List<string> stickyIconsList
        );
    }
}
