/*
 * Base game class that fixes a 1136 × 640 device screen, tags its content manager, drives default
 * timers from the frame pulse, and clears each frame to black before rendering.
 */
namespace Slots.Common
{
    using Monosyne;
    using Monosyne.Graphics;
    using Monosyne.Platform;
    using Slots.Common.Scene.Components;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    public abstract class SlotsGame : GameV3
    {
        public DeviceScreen DeviceScreen { get; }

        /// <summary>
        /// Declared with new, so it hides the inherited member of the same name.
        /// </summary>
        public new ScreenManager ScreenManager { get; protected set; }

        public virtual IComponentManager ComponentManager { get; protected set; }

        protected SlotsGame(IPlatform platform)
            : base(platform)
        {
            DeviceScreen = new DeviceScreen(1136, 640);
            ContentManager.Tag = "Game";

            GameTimer.DefaultPulser = FramePulse;
        }

        protected override void OnRenderFrame(RenderContext renderContext)
        {
            renderContext.DeviceContext.Clear(
                ClearPlane.Color | ClearPlane.Depth | ClearPlane.Stencil,
                Color.Black);

            base.OnRenderFrame(renderContext);
        }

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool ProcessBackButton()
        {
            return false;
        }
    }
}
