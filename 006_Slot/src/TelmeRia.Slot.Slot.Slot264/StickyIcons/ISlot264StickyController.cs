/*
 * Manages sticky icons: two awaitable loads, sticking per reel, showing and enabling all, start
 * and finish interval actions, and unsticking.
 */
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons
{
    public interface ISlot264StickyController
    {
        Task LoadAllStickyIcons();
        void StickIconsForReel(int reel);
        Task LoadStickyIcons();
        void ShowAllStickyIcons();
        void EnableAllStickyIcons();
        AbstractIntervalAction GetStartAnimation();
        AbstractIntervalAction GetFinishAnimation();
        void UnStickIcons();
    }
}
