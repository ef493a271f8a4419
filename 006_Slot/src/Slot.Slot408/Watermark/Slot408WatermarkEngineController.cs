/*
 * Creates a Slot408 watermark engine on demand. Initialize finds the bottom holder container in
 * the slot scene and asks the node factory for a render node under it. It then wires that node,
 * the reel engine's entity engine and components, and the data provider into a new engine. Engine
 * stays null until Initialize has run, and each later call replaces it with a fresh engine.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    public class Slot408WatermarkEngineController<T> : ISlot408WatermarkEngineController<T>, IWatermarkEngineController where T : class
    {
        private readonly ISlot408EngineProvider _engineProvider;
        /// <summary>
        /// Scene id of the container that will hold the watermark render node; it is the only
        /// holder Initialize uses.
        /// </summary>
        private readonly string _bottomHolderName;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IWatermarkRenderNodeFactory<T> _nodeFactory;
        private readonly IWatermarkDataProvider<T> _dataProvider;

        private WatermarkEngine<T> _engine;
        
        public WatermarkEngine<T> Engine => _engine;
    
        public Slot408WatermarkEngineController(string bottomHolderName, 
            ISlotSceneProvider slotSceneProvider,
            IWatermarkRenderNodeFactory<T> nodeFactory,
            IWatermarkDataProvider<T> dataProvider,
            ISlot408EngineProvider engineProvider)
        {
            _bottomHolderName = bottomHolderName;
            _slotSceneProvider = slotSceneProvider;
            _nodeFactory = nodeFactory;
            _dataProvider = dataProvider;
            _engineProvider = engineProvider;
        }

        public void Initialize(bool setInitialWatermarks)
        {
            InitializeByHolder(setInitialWatermarks, _bottomHolderName);
        }

        private void InitializeByHolder(bool setInitialWatermarks, string holderName)
        {
            // The holder is looked up by id in the scene that is current at initialize time, not
            // at construction.
            var slotWindowNode = _slotSceneProvider.SlotScene.FindById<ContainerNode>(holderName);
            var renderNode = _nodeFactory.CreateRenderNode(slotWindowNode);
            // The reel engine is also fetched at initialize time rather than in the constructor.
            var reelEngine = _engineProvider.GetEngine();
            _engine = new Slot408WatermarkEngine<T>(reelEngine.EntitiesEngine, renderNode, reelEngine.EntityComponents, _dataProvider);
            
            // Initial watermarks are set only when the caller asks; otherwise the new engine is
            // left as constructed.
            if (setInitialWatermarks)
            {
                _engine.SetInitialWatermarks();
            }
        }
    }
}
