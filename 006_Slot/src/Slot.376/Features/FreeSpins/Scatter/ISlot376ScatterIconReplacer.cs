/*
 * Replaces scatter icons, either through the parameterless call or for one icon index with a given
 * icon id.
 */
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
    public interface ISlot376ScatterIconReplacer
    {
        public void ReplaceIcons();
        public void ReplaceIcon(IconIndex iconIndex, int iconId);
    }
}
