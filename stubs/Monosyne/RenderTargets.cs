// Stand-in for what the component manager and the device screen use of the engine's nodes beside the render
// targets (which Scene.cs holds): children sorted by draw order, and float sizes.
using System.Linq;
using Monosyne.Scene.V3;

namespace Monosyne
{
    public struct SizeF
    {
        public float Width, Height;
        public SizeF(float width, float height) { Width = width; Height = height; }
    }
}

namespace Monosyne.Components
{
    public abstract partial class GameComponent
    {
        // The visible children in the order they are drawn (by draw order; the last one is on top).
        protected SortedComponents SortedChildren =>
            new SortedComponents(_children.Where(c => c.Visible).OrderBy(c => c.DrawOrder).ToArray());
    }

    public class SortedComponents
    {
        public SortedComponents(AbstractNode[] visibleComponents)
        {
            VisibleComponents = new ComponentList(visibleComponents);
        }

        public ComponentList VisibleComponents { get; }
    }

    public class ComponentList
    {
        public ComponentList(AbstractNode[] collection) { Collection = collection; }
        public int Count => Collection.Length;
        public AbstractNode[] Collection { get; }
    }
}
