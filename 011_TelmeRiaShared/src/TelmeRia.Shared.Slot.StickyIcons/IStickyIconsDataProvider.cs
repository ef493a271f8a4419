/*
 * Returns the sticky icons model.
 */
using Slots.Common.API.Model.Machine.Features.StickyIconsFeature;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    public interface IStickyIconsDataProvider
    {
        StickyIconsModel GetData();
    }
}
