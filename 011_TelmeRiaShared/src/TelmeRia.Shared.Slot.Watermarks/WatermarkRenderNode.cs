/*
 * A container node that first draws its children and then draws one state node for each entry in
 * DrawableWatermarks, which the draw system refills on each update. For every entry it asks the
 * state provider for the state of that watermark info. It skips entries that have no state; for
 * the others it moves the state to the entry's position and draws it.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Draws each watermark's state node at the watermark's position.</summary>
    public class WatermarkRenderNode<T> : ContainerNode, IWatermarkNode<T> where T : class
    {
        private readonly IWatermarkStateProvider<T> _stateProvider;

        public WatermarkRenderNode(Game game, IWatermarkStateProvider<T> stateProvider) : base(game)
        {
            _stateProvider = stateProvider;
        }

        public List<WatermarkInfo<T>> DrawableWatermarks { get; } = new List<WatermarkInfo<T>>();

        public GameComponent GameComponent => this;

        public override void Draw(RenderContext renderContext)
        {
            base.Draw(renderContext);
            foreach (var watermark in DrawableWatermarks)
            {
                var state = _stateProvider.GetWatermarkState(watermark.Info);
                if (state == null)
                {
                    continue;
                }

                // The position is set just before each draw, so the same state node is placed
                // correctly even if the provider returns it for several infos in one pass.
                state.TransformModel.Position = watermark.Position;
                state.Draw(renderContext);
            }
        }
    }
}
