/*
 * Abstract base for sidebar widgets placed as bounds layout elements; each subclass must report
 * its own WidgetHeight.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    public abstract class WidgetUiControlBase : LayoutElementUiControl, IWidgetUiControlBase
    {
        protected WidgetUiControlBase(BoundsLayoutElementNode rootNode) : base(rootNode) {}

        public abstract int WidgetHeight { get; }
    }
}
