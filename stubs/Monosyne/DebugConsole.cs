// Stand-in for the Monosyne engine's older drawing API that the debug console uses: drawable game components,
// the sprite batch manager with its state stack, glyph maps and their text render parameters, effects, the
// content manager over a storage, the debug lines. Plain: nothing is drawn; a glyph map measures text by its
// letters (a fixed size each), the batch manager keeps its pushed states.
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Graphics;

namespace Monosyne
{
    /// <summary>A line of the debug display.</summary>
    public class DebugLine
    {
        public DebugLine(string text, Color color = default(Color)) { Text = text; Color = color; }
        public string Text { get; }
        public Color Color { get; }
        public static implicit operator string(DebugLine line) => line?.Text;
        public static implicit operator DebugLine(string text) => new DebugLine(text);
    }

    /// <summary>A component that the game draws each frame (the older component API).</summary>
    public abstract class DrawableGameComponent : IDisposable
    {
        private bool _gfxContentLoaded;

        protected DrawableGameComponent(Game game) { Game = game; }
        public Game Game { get; }
        public RenderSupport RenderSupport => Game.RenderSupport;
        public bool Visible { get; set; } = true;

        /// <summary>Loads the graphics content once, before the first draw.</summary>
        public void LoadGfxContent()
        {
            if (_gfxContentLoaded) return;
            _gfxContentLoaded = true;
            LoadComponentGfxContent();
        }

        protected virtual void LoadComponentGfxContent() { }
        public virtual void Draw(GameTime time, SpriteBatchManager manager) { }
        protected virtual void Dispose(bool disposing) { }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
    }
}

namespace Monosyne.Storage
{
    /// <summary>A storage that assets are read from; disposing it closes what it holds open.</summary>
    public interface IStorage : IDisposable
    {
    }
}

namespace Monosyne.Content
{
    /// <summary>Loads assets from a storage (a glyph map from its file).</summary>
    public class ContentManager : IContentManager
    {
        private readonly Monosyne.Storage.IStorage _storage;

        public ContentManager(Game game, Monosyne.Storage.IStorage storage) { Game = game; _storage = storage; }
        public Game Game { get; }
        public string Tag { get; set; }

        public T Load<T>(string assetName) => Load<T>(assetName, null);

        public T Load<T>(string assetName, Stream stream)
        {
            if (typeof(T) == typeof(GlyphMap)) return (T)(object)new GlyphMap(assetName);
            return default(T);
        }

        public Stream OpenStream(string assetName)
        {
            var files = _storage as Monosyne.Storage.IFileStorage;
            return files != null && files.StreamExists(assetName) ? files.OpenStream(assetName) : null;
        }

        public void Dispose() { }
    }

    public static class ContentManagerLoading
    {
        /// <summary>Loads an asset, from the stream when one is given.</summary>
        public static T Load<T>(this IContentManager contentManager, string assetName, Stream stream)
            => contentManager is ContentManager manager ? manager.Load<T>(assetName, stream) : contentManager.Load<T>(assetName);
    }
}

namespace Monosyne.Graphics
{
    public class Effect { }

    /// <summary>Draws textures modulated by a color.</summary>
    public class ColorModulation : Effect
    {
        public ColorModulation(RenderSupport renderSupport) { RenderSupport = renderSupport; }
        public RenderSupport RenderSupport { get; }
    }

    public class SamplerState { }

    public class StencilState { }

    /// <summary>Batches sprites; keeps the stack of the states pushed for them.</summary>
    public class SpriteBatchManager
    {
        private readonly Stack<(Effect Effect, BlendState Blend, SamplerState Sampler, RasterizerState Rasterizer, StencilState Stencil)> _states =
            new Stack<(Effect, BlendState, SamplerState, RasterizerState, StencilState)>();

        public int StatesCount => _states.Count;
        public void PushStates(Effect effect, BlendState blendState, SamplerState samplerState, RasterizerState rasterizerState, StencilState stencilState)
            => _states.Push((effect, blendState, samplerState, rasterizerState, stencilState));
        public void PopStates() => _states.Pop();
    }

    public abstract class AbstractGlyphMap
    {
        protected AbstractGlyphMap(string name) { Name = name; }
        public string Name { get; }
        /// <summary>The size of one letter (the stand-in's letters all have the same).</summary>
        public Size GlyphSize { get; set; } = new Size(8, 16);
    }

    /// <summary>A bitmap font.</summary>
    public class GlyphMap : AbstractGlyphMap
    {
        public GlyphMap(string name) : base(name) { }
    }

    public class TextGlyphs
    {
        public Size Size { get; set; }
    }

    /// <summary>What drawing a text needs: the text and the size of its glyphs.</summary>
    public class TextRenderParameters
    {
        public string Text { get; set; }
        public TextGlyphs TextGlyphs { get; } = new TextGlyphs();
    }

    /// <summary>Lays a text out with a glyph map.</summary>
    public class GlyphMapRenderContext
    {
        public bool UseKerning { get; set; }
        public bool UseAdvance { get; set; }
        public float LetterSpacing { get; set; }
        public AbstractGlyphMap GlyphMap { get; set; }

        public TextRenderParameters GetRenderParameters(string text)
        {
            var glyph = GlyphMap?.GlyphSize ?? new Size(8, 16);
            var length = text?.Length ?? 0;
            var parameters = new TextRenderParameters { Text = text };
            parameters.TextGlyphs.Size = new Size((int)(length * (glyph.Width + LetterSpacing)), glyph.Height);
            return parameters;
        }
    }

    /// <summary>A flat model: where it is drawn, about which point, its transform and size.</summary>
    public class TwoDimensionalModel
    {
        public Vector2D Position;
        public Vector2D Origin;
        public System.Numerics.Matrix3x2 Transform = System.Numerics.Matrix3x2.Identity;
        public Size Size;
    }
}

namespace Monosyne.Renderers
{
    public partial class TextRenderer
    {
        /// <summary>Draws a laid-out text (the stand-in keeps the text it was last asked to draw).</summary>
        public void Draw(TextRenderParameters parameters, Vector2D position, Vector2D origin, System.Numerics.Matrix3x2 transform, Color color, Size size, SpriteBatchManager manager)
        {
            Text = parameters?.Text;
        }
    }
}
