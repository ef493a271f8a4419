/*
 * Lets a caller insert a single layout element into a content area. Where it is placed is up to
 * the implementation.
 */
using Monosyne.MVC;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    public interface ILayoutContentArea
    {
        void InsertItem(LayoutElementUiControl item);
    }
}
