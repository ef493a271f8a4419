namespace Slots.Common.Screen
{
    using Monosyne.Scene.V3.Layout;

    /// <summary>
    /// A layout element control whose scene object is a text layout element.
    /// </summary>
    public abstract class TextLayoutElementUiControl : LayoutElementUiControl
    {
        protected TextLayoutElementUiControl(TextLayoutElementNode rootNode) : base(rootNode)
        {
        }
    }
}
