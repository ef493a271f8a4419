using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    /// <summary>Which icons a progress panel counts (Slot214: those of the left or of the right reels).</summary>
    public interface IIconFilter
    {
        bool Check(IconIndex icon);
    }
}
