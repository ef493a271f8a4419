/*
 * On slot initialization, runs the base initialization, then awaits the watermark initializer, and
 * only then starts the watermark engine. It passes the engine the state provider's flag for
 * whether the initial watermarks are placed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Loads the watermark states and starts the watermark engine, with the initial watermarks when asked.</summary>
    public class WatermarkComponent : SlotComponent
    {
        private readonly IWatermarkEngineController _engineController;
        private readonly IWatermarkInitializer _watermarkInitializer;
        private readonly IWatermarkInitializeStateProvider _initializeStateProvider;

        public WatermarkComponent(IWatermarkEngineController engineController,
            IWatermarkInitializer watermarkInitializer,
            IWatermarkInitializeStateProvider initializeStateProvider)
        {
            _engineController = engineController;
            _watermarkInitializer = watermarkInitializer;
            _initializeStateProvider = initializeStateProvider;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            await _watermarkInitializer.InitializeAsync(token);
            // Runs after the awaited initializer, so the state provider is only read once that
            // initialization has finished.
            _engineController.Initialize(_initializeStateProvider.GetInitialWatermarksState());
        }
    }
}
