/*
 * Returns the sticky icons by bet model.
 */
namespace TelmeRia.Shared.Slot.StickyIcons
{
    public interface IStickyIconsByBetDataProvider
    {
        StickyIconsByBetModel GetData();
    }
}
