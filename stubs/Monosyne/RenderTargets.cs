// Stand-in for the engine's render-to-texture part (render target nodes that draw their children into a texture,
// texture nodes that show one, render-state nodes made on a game), the game's current projection, and what the
// component manager and the screen use of the nodes (children sorted by draw order, the world transform, removing
// all children with a mode, float sizes). Plain: there is no GPU, so a render target keeps its settings and makes no
// texture; a texture node shows the texture it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Renderers;

namespace Monosyne
{
    public partial class Game
    {
        // The rectangle of the game's coordinates the screen shows.
        public RectangleF CurrentProjection { get; set; }

        public RectangleF GetCurrentProjection() => CurrentProjection;
    }

    public partial struct RectangleF
    {
        public static Rectangle ToRectangle(RectangleF rectangle) => rectangle;
    }

    public struct SizeF
    {
        public float Width, Height;
        public SizeF(float width, float height) { Width = width; Height = height; }
    }
}

namespace Monosyne.Components
{
    using Monosyne.Scene.V3;

    public abstract partial class GameComponent
    {
        // The visible children in the order they are drawn (by draw order; the last one is on top).
        protected SortedComponents SortedChildren =>
            new SortedComponents(_children.Where(c => c.Visible).OrderBy(c => c.DrawOrder).ToArray());

        public TransformModel CalculateTransformModel() => TransformModel.CalculateWorldParams();

        public void RemoveAllChildren(ComponentRemoveMode mode)
        {
            foreach (var child in _children.ToList()) RemoveChild(child, mode);
        }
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

namespace Monosyne.Graphics
{
    public class Texture
    {
        public Size Size { get; set; }
    }
}

namespace Monosyne.Renderers
{
    public enum RenderTargetRendererMode { Always, Lazy }

    public class RenderTargetRenderer
    {
        public Rectangle CoordinateSystem { get; set; }
        public RenderTargetRendererMode Mode { get; set; }
        public Size Size;

        // Raised when the target was drawn into a texture (never here: nothing is drawn).
#pragma warning disable CS0067
        public event Action<Texture> TextureReady;
#pragma warning restore CS0067
    }

    public class TextureRenderer
    {
        public Texture Texture { get; set; }
    }
}

namespace Monosyne.Scene.V3
{
    public partial class RenderTargetNode
    {
        public RenderTargetNode() { }
        public RenderTargetNode(IGame game) : base(game) { }
        public RenderTargetRenderer Renderer { get; } = new RenderTargetRenderer();
    }

    public partial class ContainerNode
    {
        public ContainerNode(IGame game, int drawOrder) : base(game) { DrawOrder = drawOrder; }
    }

    public partial class RenderStatesNode
    {
        public RenderStatesNode() { }
        public RenderStatesNode(IGame game) : base(game) { }
    }

    public class TextureNode : ControlNode
    {
        public TextureNode() { }
        public TextureNode(IGame game) : base(game) { }
        public TextureRenderer TextureRenderer { get; } = new TextureRenderer();
    }
}
