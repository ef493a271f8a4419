/*
 * Clears the overlapping-icons controller each time the reel engine raises SlotsAccelerated.
 * Initialize subscribes the handler and Unsubscribe detaches it, so the two calls must be paired.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot261
{
    public class Slot261ClearOverlappingIconsComponent : SlotComponent
    {
        private readonly IReelEngine _reelEngine;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;

        public Slot261ClearOverlappingIconsComponent(IReelEngine reelEngine, ReelEngineOverlappingIconsController overlappingIconsController)
        {
            _reelEngine = reelEngine;
            _overlappingIconsController = overlappingIconsController;
        }
        public override void Initialize()
        {
            base.Initialize();

            _reelEngine.SlotsAccelerated += OnSlotsAccelerated;
        }

        private void OnSlotsAccelerated()
        {
            _overlappingIconsController.Clear();
        }

        public override void Unsubscribe()
        {
            _reelEngine.SlotsAccelerated -= OnSlotsAccelerated;
            // Detaching mirrors Initialize. A handler left attached would keep clearing the
            // controller after teardown and would keep this component referenced by the engine's
            // event.
            base.Unsubscribe();
        }
    }
}
