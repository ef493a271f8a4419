using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
    /// <summary>The icons that stick to the reels during the respins.</summary>
    public interface IStickyIconsController
    {
        void Initialize();
        void PrepareFlyIcons();
        void ShowStickyIcons();
        void RestoreStickyIcons();
        void UnstickIcons();
        AbstractIntervalAction GetWinAction();
    }
}
