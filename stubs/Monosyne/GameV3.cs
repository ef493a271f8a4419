// Stand-in for the Monosyne engine's GameV3 (the game base of the V3 scene system) and the render device
// context: plain - the game keeps its content manager (tagged by the game) and renders a frame on each pulse of
// its frame loop; the device context keeps what it was last cleared with.
using System;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Platform;

namespace Monosyne
{
    public class GameV3 : Game
    {
        private readonly Action<float> _renderFrame;

        public GameV3(IPlatform platform) : base(platform)
        {
            _renderFrame = _ => OnRenderFrame(RenderContext);
            FramePulse.FramePulsate += _renderFrame;
        }

        // The frame pulse may outlive the game (the default pulse): the game stops rendering when torn down.
        public override void Dispose()
        {
            FramePulse.FramePulsate -= _renderFrame;
            base.Dispose();
        }

        public FolderContentManager ContentManager { get; } = new FolderContentManager("Content");

        protected virtual void OnRenderFrame(RenderContext renderContext) { }
    }
}

namespace Monosyne.Graphics
{
    [Flags]
    public enum ClearPlane { None = 0, Color = 1, Depth = 2, Stencil = 4 }

    public partial class DeviceContext
    {
        public ClearPlane ClearedPlanes { get; private set; }
        public Color ClearColor { get; private set; }

        public void Clear(ClearPlane planes, Color color)
        {
            ClearedPlanes = planes;
            ClearColor = color;
        }
    }
}
