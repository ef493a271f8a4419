namespace Slots.Common.Screen
{
    using Monosyne.Layouts;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    /// <summary>A UI control that a layout group lays out as one element.</summary>
    public abstract class LayoutElementUiControlBase : UiControl, ILayoutElementHolder
    {
        protected LayoutElementUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
            LayoutElementInterface = new Monosyne.Layouts.Elements.BoundsLayoutElement(this);
        }

        /// <summary>The control as its layout group's element: its bounds.</summary>
        public Monosyne.Layouts.Elements.ILayoutElement LayoutElementInterface { get; }
    }

    /// <summary>A layout element control whose scene object is a bounds layout element: its bounds are the control's.</summary>
    public abstract class LayoutElementUiControl : LayoutElementUiControlBase
    {
        protected LayoutElementUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
            BoundingRect = rootNode?.BoundingRect ?? BoundingRect;
        }
    }
}
