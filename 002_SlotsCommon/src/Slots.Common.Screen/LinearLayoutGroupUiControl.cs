namespace Slots.Common.Screen
{
    using Monosyne.Scene.V3.Layout;

    /// <summary>
    /// A layout element control whose scene object is a linear layout group (it lays out the elements added to it).
    /// </summary>
    public abstract class LinearLayoutGroupUiControl : LayoutElementUiControlBase
    {
        protected LinearLayoutGroupUiControl(LinearLayoutGroupNode rootNode) : base(rootNode)
        {
        }
    }
}
