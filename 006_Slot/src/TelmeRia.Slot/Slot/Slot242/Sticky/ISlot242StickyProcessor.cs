using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot242.Sticky
{
    /// <summary>Sticks the pig icons of the respins to the reels, counts them and plays the bank win.</summary>
    public interface ISlot242StickyProcessor
    {
        void InitPigCounters();
        void PreStickIcons(int reel = -1);
        Task StickIconsAsync();
        AbstractIntervalAction GetBankPigIconsWinAnimation();
        AbstractIntervalAction GetWinAnimation();
        void UnStickIcons();
    }
}
