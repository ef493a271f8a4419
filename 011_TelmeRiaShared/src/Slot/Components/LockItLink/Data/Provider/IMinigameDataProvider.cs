/*
 * Returns a list of minigame data items of type TData.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Components.LockItLink
{
    public interface IMinigameDataProvider<TData>
    {
        IList<TData> GetData();
    }
}
