/*
 * Returns the icon indexes for walking icons as one list.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    public interface IWalkingIconsDataProvider
    {
        IList<IconIndex> GetData();
    }
}
