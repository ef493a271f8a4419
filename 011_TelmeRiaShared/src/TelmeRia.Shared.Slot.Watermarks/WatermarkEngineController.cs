/*
 * Builds the watermark engine on demand. Initialize finds the container node with the holder name
 * in the slot scene, has the factory add a render node to it, and builds the engine over the reel
 * engine's entity engine and components. Engine stays null until Initialize runs, and each call
 * makes a new engine and a new render node. When asked, the initial watermarks are placed straight
 * after the engine is built.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Makes the watermark engine over the reel engine's entities, drawn in the scene's holder node.</summary>
    public class WatermarkEngineController<T> : IWatermarkEngineController where T : class
    {
        private readonly string _holderName;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IWatermarkRenderNodeFactory<T> _nodeFactory;
        private readonly IWatermarkDataProvider<T> _dataProvider;
        private readonly IReelEngine _reelEngine;

        /// <summary>
        /// Null until Initialize runs; anything reading Engine before that gets null.
        /// </summary>
        private WatermarkEngine<T> _engine;

        public WatermarkEngine<T> Engine => _engine;

        public WatermarkEngineController(string holderName,
            ISlotSceneProvider slotSceneProvider,
            IWatermarkRenderNodeFactory<T> nodeFactory,
            IWatermarkDataProvider<T> dataProvider,
            IReelEngine reelEngine)
        {
            _holderName = holderName;
            _slotSceneProvider = slotSceneProvider;
            _nodeFactory = nodeFactory;
            _dataProvider = dataProvider;
            _reelEngine = reelEngine;
        }

        public void Initialize(bool setInitialWatermarks)
        {
            var holder = _slotSceneProvider.SlotScene.FindById<ContainerNode>(_holderName);
            var renderNode = _nodeFactory.CreateRenderNode(holder);
            _engine = new WatermarkEngine<T>(_reelEngine.EntitiesEngine, renderNode, _reelEngine.EntityComponents, _dataProvider);

            if (setInitialWatermarks)
            {
                // Runs only once the engine exists. It sets a watermark on each drawable entity
                // whose icon id is among the data provider's watermark icons.
                _engine.SetInitialWatermarks();
            }
        }
    }
}
