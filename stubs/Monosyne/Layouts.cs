// Stand-in for Monosyne's layout holders (Monosyne.Layouts): a control that holds a layout element of a layout group.
namespace Monosyne.Layouts
{
    public interface ILayoutElementHolder
    {
    }
}
