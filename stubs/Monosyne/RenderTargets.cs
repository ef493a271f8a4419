// Stand-in for what the component manager and the screen use of the engine's nodes beyond Scene.cs: the children
// sorted by draw order, float sizes, a plain texture. (Render target, texture and render-state nodes and the game's
// current projection are in Scene.cs and Platform/Game.cs.)
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Renderers;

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
    using Monosyne.Scene.V3;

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

namespace Monosyne.Graphics
{
    public class Texture
    {
        public Size Size { get; set; }
    }
}
