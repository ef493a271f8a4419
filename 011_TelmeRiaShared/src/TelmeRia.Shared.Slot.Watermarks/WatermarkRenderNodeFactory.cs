using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Puts a watermark render node, drawing the states the state provider gives, into the holder.</summary>
    public class WatermarkRenderNodeFactory<T> : IWatermarkRenderNodeFactory<T> where T : class
    {
        private readonly IWatermarkStateProvider<T> _stateProvider;
        private readonly Game _game;

        public WatermarkRenderNodeFactory(IWatermarkStateProvider<T> stateProvider, Game game)
        {
            _stateProvider = stateProvider;
            _game = game;
        }

        public IWatermarkNode<T> CreateRenderNode(ContainerNode holder)
        {
            var node = new WatermarkRenderNode<T>(_game, _stateProvider);
            holder.AddChild(node);
            return node;
        }
    }
}
