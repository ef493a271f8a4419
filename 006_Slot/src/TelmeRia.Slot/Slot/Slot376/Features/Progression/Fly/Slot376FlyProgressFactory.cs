/*
 * Creates a fly control at an icon's place on the first active engine's reels.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    /// <summary>
    /// Creates the object that flies from an icon of slot 376's active engine to its chest, at the icon's place.
    /// </summary>
    public class Slot376FlyProgressFactory : ISlot376FlyProgressFactory
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot376FlyProgressFactory(IMultiReelEngine multiReelEngine, ISlotUiControlFactory slotUiControlFactory)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
        }

        public async Task<Slot376FlyControl> CreateFlyAsync(IconIndex icon, CancellationToken token)
        {
            // First throws when no engine is active. The engine is taken before the fly is
            // created, so the position uses the engine that was active when the call began.
            var engine = _multiReelEngine.ReelEngines.First(x => x.Active);
            var fly = await _slotUiControlFactory
                .CreateAndInitializeAsync<Slot376FlyControl>(token: token)
                .WithCancellation(token);
            // The position is the icon's place on that engine's reels, not on the multi-engine's
            // base reels.
            fly.SetPosition(engine.GetIconPositionOnReels(icon));
            return fly;
        }
    }
}
