/*
 * Footer with total win text, a free-spins text toggle and a win setter.
 */
namespace TelmeRia.Slot.Footer;

using Monosyne.Scene.V3;

public interface IFooterWithTotalWin
{
    AbstractTextRendererNode TotalWinText { get; }

    void SetActiveFreeSpinsTexts(bool enable);

    void SetWin(long winAmount, long freeSpinsAmount = 0);
}
