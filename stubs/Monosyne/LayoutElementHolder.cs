// Stand-in for Monosyne's ILayoutElementHolder (Monosyne.Scene.V3.Layout): the mark of a control that a linear
// layout group can hold as one of its elements (UiControlFactory.CreateAndInitializeAsync with a LinearLayoutGroupNode).
namespace Monosyne.Scene.V3.Layout
{
    public interface ILayoutElementHolder
    {
    }
}
