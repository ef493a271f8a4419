// Stand-in for the Monosyne renderer's state parts: the graphics device with its immediate context (the blend and
// rasterizer states, viewport and scissor), the game's render support (the blend states it offers, the default
// projection), the device context's current render target, images (Monosyne.Images) and the platform's image
// encoder (Monosyne.Media). Plain: they keep what the code sets; nothing is drawn, an image is its bytes.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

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
    }

    public class ImmediateContext : IImmediateContext
    {
        public BlendState BlendState { get; set; } = new BlendState();
        public RasterizerContext RasterizerContext { get; } = new RasterizerContext();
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
    }

    /// <summary>What the renderer gives the game's nodes: its blend states.</summary>
    public class RenderSupport
    {
        public BlendStatesManager BlendStatesManager { get; } = new BlendStatesManager();
    }
}

namespace Monosyne
{
    public partial class Game
    {
        private Monosyne.Graphics.RenderSupport _renderSupport;
        public Monosyne.Graphics.RenderSupport RenderSupport => _renderSupport ?? (_renderSupport = new Monosyne.Graphics.RenderSupport());
    }

    public partial class Animator
    {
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
        public BitmapImage(int width, int height) : base(width, height) { }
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

namespace Monosyne.Scene.V2
{
    /// <summary>An object of a scene (the older scene graph): a node that is initialized before it is shown.</summary>
    public class SceneObject : Monosyne.Scene.V3.ContainerNode
    {
        public bool IsInitialized { get; private set; }
        public virtual void Initialize() { IsInitialized = true; }
    }
}
