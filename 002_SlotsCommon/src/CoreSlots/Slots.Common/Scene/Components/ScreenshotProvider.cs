/*
 * Captures the current game screen as an encoded image stream. A semaphore lets only one capture
 * run at a time, and game time is frozen by setting TimeScale to 0 for the whole capture. The
 * capture runs on the game thread's task scheduler. It detaches the component manager's node from
 * the game and renders it into an off-screen render target, then draws that target back across the
 * screen through a texture node. After one frame it copies the target's pixels into a bitmap,
 * which is encoded afterwards. A finally block takes the temporary nodes down and returns the node
 * to the game, and cancellation at any checkpoint yields null.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Images;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace Slots.Common.Scene.Components
{
    public class ScreenshotProvider : IScreenshotProvider, IDisposable
    {
        private readonly Game _game;
        private readonly IComponentManager _componentManager;
        /// <summary>
        /// Built on the game thread's scheduler, so the scene-graph changes in GetScreenshotAsync
        /// run on the game thread.
        /// </summary>
        private readonly TaskFactory _taskFactory;
        /// <summary>
        /// Initial and maximum count are both 1, so concurrent requests wait here and run one after
        /// another.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public ScreenshotProvider(Game game, IComponentManager componentManager)
        {
            _game = game;
            _componentManager = componentManager;
            _taskFactory = new TaskFactory(_game.GameThreadEnvironment.TaskScheduler);
        }

        #region Public

        public async Task<Stream> GetScreenshotStreamAsync(CancellationToken token)
        {
            using (await _semaphore.LockAsync(token))
            {
                if (token.IsCancellationRequested)
                {
                    return null;
                }

                using (SuppressRendering())
                {
                    // StartNew returns a task whose result is GetScreenshotAsync's own task, so
                    // the double await unwraps both. If the token is already cancelled before the
                    // work starts, this await throws instead of returning null.
                    var screenshot = await await _taskFactory.StartNew(() => GetScreenshotAsync(token), token);

                    // The token is checked again because a frame has passed since the last check.
                    // Encoding happens inside SuppressRendering, before TimeScale is restored.
                    return token.IsCancellationRequested ? null : ImageEncoderUtils.Encode(_game, screenshot);
                }
            }
        }

        #endregion

        private async Task<BitmapImage> GetScreenshotAsync(CancellationToken token)
        {
            // The component manager is used as a scene node here; it is moved from the game into
            // the render target and moved back in finally.
            var disposableParent = _componentManager as AbstractNode;
            RenderStatesNode statesNode = null;
            RenderTargetNode renderTargetNode = null;
            TextureRendererNode textureNode = null;

            try
            {
                statesNode = new RenderStatesNode(_game)
                {
                    RenderStates =
                    {
                        BlendState = _game.RenderSupport.BlendStatesManager.AlphaBlend,
                    },
                };

                renderTargetNode = GenerateRenderTargetNode();
                statesNode.AddChild(renderTargetNode);
                // Taken out of the game's root components first, so during capture it is drawn
                // only through the render target.
                _game.RemoveComponent(disposableParent);
                renderTargetNode.AddChild(disposableParent);

                textureNode = new TextureRendererNode(_game);
                _game.AddComponent(textureNode);

                _game.AddComponent(statesNode);
                var target = renderTargetNode.Renderer.TargetTexture;
                textureNode.TextureRenderer.Texture = target;
                textureNode.TransformModel.Position =
                    _game.RenderSupport.DefaultProjectionState.Description.Planes.Position();
                // Stretches the texture over the default projection planes: planes 1280 wide over
                // a 2560-wide target give ScaleX 0.5.
                textureNode.TransformModel.ScaleX = _game.RenderSupport.DefaultProjectionState.Description.Planes.Width /
                                                    target.Width;
                textureNode.TransformModel.ScaleY =
                    _game.RenderSupport.DefaultProjectionState.Description.Planes.Height / target.Height;

                // Waits one frame so the render target has been drawn before its pixels are read.
                await _game.NextFrameActionPass;

                if (token.IsCancellationRequested)
                {
                    return null;
                }

                // Copies the whole target into the bitmap, keeping its pixel format and
                // premultiplied-alpha flag.
                var screenshot = new BitmapImage(target.Format, target.Width, target.Height, target.PremultipliedAlpha);
                _game.GraphicsDevice.ImmediateContext.CopyToDataBlock(target, new Rectangle(0, 0, target.Width, target.Height), screenshot.DataBlock);
                return screenshot;
            }
            finally
            {
                // Null-conditional because an exception may occur before the render target node
                // exists. The node is detached here so it can be added back to the game below.
                renderTargetNode?.RemoveChild(disposableParent);
                _game.RemoveComponent(textureNode, ComponentRemoveMode.DisposeAndFreeContent);
                _game.RemoveComponent(statesNode, ComponentRemoveMode.DisposeAndFreeContent);
                _game.AddComponent(disposableParent);
            }
        }

        /// <summary>
        /// Creates a render target sized to the current display mode, with a coordinate system from
        /// the origin to that size, the default projection, Static mode and no clearing.
        /// </summary>
        private RenderTargetNode GenerateRenderTargetNode()
        {
            var renderTargetNode = new RenderTargetNode(_game, 1)
            {
                Renderer =
                {
                    Mode = RenderTargetRendererMode.Static,
                    ClearMode = ClearMode.None,
                    Size = _game.GameView.CurrentDisplayMode.Size,
                    CoordinateSystem = new Rectangle(Vector2D.Zero, _game.GameView.CurrentDisplayMode.Size),
                },
                RenderStates =
                {
                    ProjectionState = _game.RenderSupport.DefaultProjectionState,
                },
            };
            return renderTargetNode;
        }

        /// <summary>
        /// Freezes game time by setting TimeScale to 0; disposing the returned object restores the
        /// earlier value, not a fixed 1.
        /// </summary>
        private IDisposable SuppressRendering()
        {
            var prevTs = _game.TimeScale;
            _game.TimeScale = 0;

            return new DisposableAction(() => _game.TimeScale = prevTs);
        }

        #region Dispose

        public void Dispose()
        {
            _semaphore.EnterAndDispose();
        }

        #endregion
    }
}
