// Stand-in for the Monosyne renderer's state parts: the graphics device with its immediate context (the blend and
// rasterizer states, viewport and scissor), the game's render support (the blend states it offers, the default
// projection), the device context's current render target, images (Monosyne.Images) and the platform's image
// encoder (Monosyne.Media). Plain: they keep what the code sets; nothing is drawn, an image is its bytes.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Graphics.States;

namespace Monosyne.Graphics
{
    public enum Blend { Zero, One, SourceColor, InverseSourceColor, SourceAlpha, InverseSourceAlpha, DestinationAlpha, InverseDestinationAlpha, DestinationColor, InverseDestinationColor }

    public class BlendDescription
    {
        public bool Enable { get; set; }
        public Blend SourceBlendFactor { get; set; } = Blend.One;
        public Blend DestinationBlendFactor { get; set; } = Blend.InverseSourceAlpha;
        public Blend SourceAlphaBlendFactor { get; set; } = Blend.One;
        public Blend DestinationAlphaBlendFactor { get; set; } = Blend.InverseSourceAlpha;
    }

    public class BlendState
    {
        public BlendState(BlendDescription description = null) { Description = description ?? new BlendDescription(); }
        public BlendDescription Description { get; }
    }

    /// <summary>The blend states the renderer offers.</summary>
    public class BlendStatesManager
    {
        public BlendState AlphaBlend { get; } = new BlendState(new BlendDescription { Enable = true });
        public BlendState NonPremultAlphaBlend { get; } = new BlendState(new BlendDescription { Enable = true, SourceBlendFactor = Blend.SourceAlpha, SourceAlphaBlendFactor = Blend.SourceAlpha });
        public BlendState Opaque { get; } = new BlendState();
    }

    public class RasterizerDescription
    {
        public bool ScissorTestEnable { get; set; }
    }

    public class RasterizerState
    {
        public RasterizerState(RasterizerDescription description = null) { Description = description ?? new RasterizerDescription(); }
        public RasterizerDescription Description { get; }
    }

    public struct Viewport
    {
        public Viewport(int left, int top, int width, int height) { Left = left; Top = top; Width = width; Height = height; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class RasterizerContext
    {
        public RasterizerState State { get; set; } = new RasterizerState();
        public Viewport ViewPort { get; set; }
        public System.Drawing.Rectangle Scissor { get; set; }
    }

    public interface IImmediateContext
    {
        BlendState BlendState { get; }
        RasterizerContext RasterizerContext { get; }
        ProjectionState ProjectionState { get; set; }
        /// <summary>Reads a part of a texture back into memory (the stand-in's textures are blank).</summary>
        void CopyToDataBlock(Texture2D texture, Monosyne.Rectangle rectangle, DataBlock dataBlock);
    }

    public class ImmediateContext : IImmediateContext
    {
        public BlendState BlendState { get; set; } = new BlendState();
        public RasterizerContext RasterizerContext { get; } = new RasterizerContext();
        public ProjectionState ProjectionState { get; set; } = new ProjectionState(new ProjectionDescription());
        public void CopyToDataBlock(Texture2D texture, Monosyne.Rectangle rectangle, DataBlock dataBlock) => Array.Clear(dataBlock.Data, 0, dataBlock.Data.Length);
    }

    public enum SurfaceFormat { Color, Rgb565, Alpha8 }

    /// <summary>A block of pixel bytes.</summary>
    public class DataBlock
    {
        public DataBlock(int length) { Data = new byte[length]; }
        public byte[] Data { get; }
    }

    /// <summary>The render states a node sets for its children.</summary>
    public class RenderStates
    {
        public Effect Effect { get; set; }
        public BlendState BlendState { get; set; }
        public ProjectionState ProjectionState { get; set; }
    }

    public class GraphicsDevice
    {
        public IImmediateContext ImmediateContext { get; } = new ImmediateContext();
    }

    /// <summary>A render target's size.</summary>
    public class RenderTargetView
    {
        public RenderTargetView(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
    }

    public partial class DeviceContext
    {
        public RenderTargetView CurrentTargetView { get; set; } = new RenderTargetView(0, 0);
        public ProjectionState ProjectionState { get; set; } = new ProjectionState(new ProjectionDescription());
    }

    /// <summary>What the renderer gives the game's nodes: its blend states and the default projection.</summary>
    public class RenderSupport
    {
        public BlendStatesManager BlendStatesManager { get; } = new BlendStatesManager();
        private EffectFactory _effectFactory;
        public EffectFactory EffectFactory => _effectFactory ?? (_effectFactory = new EffectFactory(this));
        public ProjectionState DefaultProjectionState { get; set; } = new ProjectionState(new ProjectionDescription());
    }
}

namespace Monosyne
{
    public partial class Game
    {
        private Monosyne.Graphics.RenderSupport _renderSupport;
        private Monosyne.Graphics.GraphicsDevice _graphicsDevice;
        private readonly System.Collections.Generic.List<Monosyne.Components.GameComponent> _components = new System.Collections.Generic.List<Monosyne.Components.GameComponent>();
        public Monosyne.Graphics.RenderSupport RenderSupport => _renderSupport ?? (_renderSupport = new Monosyne.Graphics.RenderSupport { DefaultProjectionState = new ProjectionState(ProjectionDescription.Orthogonal(GetCurrentProjection())) });
        /// <summary>The platform's graphics device (one of the game's own when it has no platform).</summary>
        public Monosyne.Graphics.GraphicsDevice GraphicsDevice => Platform?.GraphicsDevice ?? _graphicsDevice ?? (_graphicsDevice = new Monosyne.Graphics.GraphicsDevice());
        public Monosyne.Threading.IThreadEnvironment GameThreadEnvironment => Platform?.GameThreadEnvironment;
        /// <summary>How fast game time runs (0: paused).</summary>
        public float TimeScale { get; set; } = 1;
        /// <summary>The components drawn on the game's screen, in order.</summary>
        public System.Collections.Generic.IReadOnlyList<Monosyne.Components.GameComponent> Components => _components;
        public void AddComponent(Monosyne.Components.GameComponent component) { if (component != null && !_components.Contains(component)) _components.Add(component); }
        public void RemoveComponent(Monosyne.Components.GameComponent component, Monosyne.Components.ComponentRemoveMode mode = Monosyne.Components.ComponentRemoveMode.Default)
        {
            if (component == null || !_components.Remove(component)) return;
            if (mode == Monosyne.Components.ComponentRemoveMode.Dispose) (component as IDisposable)?.Dispose();
        }
    }

    public partial class Animator
    {
        /// <summary>Goes from one value to another along an interpolation (the stand-in sets the last value at once).</summary>
        public Task InterpolateAsync<T>(float durationMs, T from, T to, Action<T> setter, Func<T, T, float, T> interpolation,
            Func<float, float> timeFunction = null, CancellationToken token = default(CancellationToken))
        {
            if (token.IsCancellationRequested) return Task.FromCanceled(token);
            setter?.Invoke(to);
            return Task.CompletedTask;
        }

        /// <summary>Goes from one value to another along an interpolation and a time function (the stand-in sets the value at the end of the time at once).</summary>
        public Task CustomInterpolationAsync<T>(float durationMs, T from, T to, Action<T> setter, Func<T, T, float, T> interpolation,
            Func<float, float> timeFunction = null, CancellationToken token = default(CancellationToken))
        {
            if (token.IsCancellationRequested) return Task.FromCanceled(token);
            setter?.Invoke(interpolation != null ? interpolation(from, to, timeFunction?.Invoke(1f) ?? 1f) : to);
            return Task.CompletedTask;
        }

        /// <summary>Goes from one whole number to another (the stand-in sets the last value at once).</summary>
        public Task LinearInterpolationAsync(float durationMs, long from, long to, Action<long> setter, Func<float, float> timeFunction = null, CancellationToken token = default(CancellationToken))
        {
            if (token.IsCancellationRequested) return Task.FromCanceled(token);
            setter?.Invoke(to);
            return Task.CompletedTask;
        }
    }
}

namespace Monosyne.Images
{
    public enum ImageFormat { Png, Jpeg }

    /// <summary>How an image is loaded.</summary>
    public class ImageOption
    {
        public bool PremultiplyAlpha { get; set; }
        public bool GenerateMipmaps { get; set; }
    }

    /// <summary>A loaded image: its size and bytes.</summary>
    public class Image
    {
        public Image(int width, int height, byte[] data = null) { Width = width; Height = height; Data = data ?? new byte[width * height * 4]; }
        public int Width { get; }
        public int Height { get; }
        public byte[] Data { get; }
    }

    /// <summary>An image of pixels read back from a texture.</summary>
    public class BitmapImage : Image
    {
        public BitmapImage(int width, int height) : base(width, height) { DataBlock = new Monosyne.Graphics.DataBlock(Data.Length); }
        public BitmapImage(Monosyne.Graphics.SurfaceFormat format, int width, int height, bool premultipliedAlpha) : this(width, height) { Format = format; PremultipliedAlpha = premultipliedAlpha; }
        public Monosyne.Graphics.SurfaceFormat Format { get; }
        public bool PremultipliedAlpha { get; }
        public Monosyne.Graphics.DataBlock DataBlock { get; }
    }
}

namespace Monosyne.Media
{
    /// <summary>The platform's image encoder.</summary>
    public interface IImageProvider
    {
        void Encode(Stream stream, Monosyne.Images.Image image, Monosyne.Images.ImageFormat format);
    }

    /// <summary>The stand-in encoder writes the image's bytes as they are.</summary>
    public class ImageProvider : IImageProvider
    {
        public void Encode(Stream stream, Monosyne.Images.Image image, Monosyne.Images.ImageFormat format) => stream.Write(image.Data, 0, image.Data.Length);
    }

    public static class PlatformMediaProviders
    {
        /// <summary>The platform's provider of a media kind (images).</summary>
        public static object GetMediaProvider(this Monosyne.Platform.IPlatform platform, Type providerType)
            => providerType == typeof(IImageProvider) ? new ImageProvider() : null;
    }
}

namespace Monosyne.Events
{
    /// <summary>A swipe over the touch screen, and its direction.</summary>
    public class SwipeEvent : AbstractTouchEvent
    {
        public SwipeEvent(Monosyne.Input.Touch touch = null, Monosyne.Input.SwipeDirection direction = Monosyne.Input.SwipeDirection.None) : base(touch) { Direction = direction; }
        public Monosyne.Input.SwipeDirection Direction { get; set; }
    }

    /// <summary>A turn of the mouse wheel.</summary>
    public class WheelEvent : AbstractTouchEvent
    {
        public WheelEvent(Monosyne.Input.Touch touch = null, float wheelDelta = 0) : base(touch) { WheelDelta = wheelDelta; }
        public float WheelDelta { get; set; }
    }

    public class TapEvent : AbstractTouchEvent { public TapEvent(Monosyne.Input.Touch touch = null) : base(touch) { } }
}

namespace Monosyne.Renderers
{
    public enum ClearMode { None, Color, ColorAndDepth }

    public partial class RenderTargetRenderer
    {
        public ClearMode ClearMode { get; set; } = ClearMode.Color;
    }
}

namespace Monosyne.Scene.V3
{

    public partial class RenderStatesNode
    {
        public Monosyne.Graphics.RenderStates RenderStates { get; } = new Monosyne.Graphics.RenderStates();
        /// <summary>The same render states, under the name the older code reads.</summary>
        public Monosyne.Graphics.RenderStates RenderStatesComponent => RenderStates;
    }

    public partial class RenderTargetNode
    {
        public Monosyne.Graphics.RenderStates RenderStates { get; } = new Monosyne.Graphics.RenderStates();
    }

    /// <summary>Draws a texture (the node of a texture renderer).</summary>
    public class TextureRendererNode : ControlNode
    {
        public TextureRendererNode() { }
        public TextureRendererNode(IGame game) : base(game) { }
        public Monosyne.Renderers.TextureRenderer TextureRenderer { get; } = new Monosyne.Renderers.TextureRenderer();
    }
}

namespace Monosyne
{
    public partial struct RectangleF
    {
        public Vector2D Position() => new Vector2D(X, Y);
    }
}

namespace Monosyne.Scene.V2
{
    /// <summary>An object of a scene (the older scene graph): a node that is initialized before it is shown.</summary>
    public partial class SceneObject : Monosyne.Scene.V3.ContainerNode
    {
        public bool IsInitialized { get; private set; }
        public virtual void Initialize() { IsInitialized = true; }
    }
}
