namespace Slots.Common.Scene
{
    using Monosyne.Scene.V3;
    using Slots.Common.Screen;

    /// <summary>
    /// A UI control that stands as one item (a row, a page) of a scrolled or swiped list.
    /// </summary>
    public abstract class ScrollItemUiControl : UiControl
    {
        protected ScrollItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
