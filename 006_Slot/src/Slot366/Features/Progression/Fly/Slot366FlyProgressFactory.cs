/*
 * Creates fly controls placed over a landed icon. CreateFlyAsync picks the first active reel
 * engine and awaits creation and initialization of a new Slot366FlyControl through the UI control
 * factory. It then positions the control at that icon's position on the engine's reels.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    public class Slot366FlyProgressFactory : ISlot366FlyProgressFactory
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot366FlyProgressFactory(IMultiReelEngine multiReelEngine, ISlotUiControlFactory slotUiControlFactory)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
        }
        
        public async Task<Slot366FlyControl> CreateFlyAsync(Core.BaseGame.IconIndex icon, CancellationToken token)
        {
            // First throws InvalidOperationException when no engine is active.
            var engine = _multiReelEngine.ReelEngines.First(x => x.Active);
            var fly = await _slotUiControlFactory
                .CreateAndInitializeAsync<Slot366FlyControl>(token: token)
                .WithCancellation(token);
            // The position comes from the active engine, so the same icon index can map to
            // different coordinates on different engines.
            fly.SetPosition(engine.GetIconPositionOnReels(icon));
            return fly;
        }
    }
}
