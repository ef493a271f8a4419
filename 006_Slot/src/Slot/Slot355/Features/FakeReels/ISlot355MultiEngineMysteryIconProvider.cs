/*
 * Supplies the Slot355 mystery icon and its placeholder as integers.
 */
namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    public interface ISlot355MultiEngineMysteryIconProvider
    {
        int GetMysteryIcon();
        int GetMysteryIconPlaceholder();
    }
}
