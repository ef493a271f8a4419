// Stand-in for the Monosyne engine's vertex color effect (Monosyne.Graphics.Effects) and the render states node
// that is a control node of its own draw order (Monosyne.Scene.V3.RenderStatesControlNode): the mini-game plugin
// draws its rounds through them. Plain: they keep what the code sets; nothing is drawn.
using Monosyne.Graphics;

namespace Monosyne.Graphics.Effects
{
    /// <summary>How an effect combines the texture with the vertex color.</summary>
    public enum TextureFunction
    {
        Replace,
        Modulate,
        Add
    }

    /// <summary>Draws textures combined with the vertices' color.</summary>
    public class VertexColor : Effect
    {
        /// <summary>The effect's type number (what RenderSupport.EffectFactory makes it from).</summary>
        public const int IntType = 1;
        public VertexColor(RenderSupport renderSupport) { RenderSupport = renderSupport; }
        public RenderSupport RenderSupport { get; }
        public TextureFunction TextureFunction { get; set; } = TextureFunction.Modulate;
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A control node that sets render states (effect, blend) for its children, at a draw order.</summary>
    public class RenderStatesControlNode : RenderStatesNode
    {
        public RenderStatesControlNode() { }
        public RenderStatesControlNode(IGame game, int drawOrder) : base(game) { DrawOrder = drawOrder; }
    }
}
