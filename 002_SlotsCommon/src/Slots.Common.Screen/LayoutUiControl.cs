namespace Slots.Common.Screen
{
    using Monosyne.Scene.V3;

    /// <summary>
    /// A UI control whose scene object is a layout (a screen or a panel laid out as a whole).
    /// </summary>
    public abstract class LayoutUiControl : UiControl
    {
        protected LayoutUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
