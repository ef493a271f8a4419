/*
 * Creates lightning controls that sit over a reel icon. The fly, glow and release calls differ
 * only in the control type they ask for, and all three share one generic helper. The helper finds
 * the reel engine that holds the icon, builds and initializes the control through the UI control
 * factory, and places it at the icon's spot on that engine's reels. No state is kept between
 * calls.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
namespace TelmeRia.Slot.Slot.Slot355.Features.Progression
{
    public class Slot355FlyProgressFactory : ISlot355FlyProgressFactory
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot355ReelEngineHelper _engineHelper;

        public Slot355FlyProgressFactory(IMultiReelEngine multiReelEngine, ISlotUiControlFactory slotUiControlFactory,
            Slot355ReelEngineHelper engineHelper)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _engineHelper = engineHelper;
        }

        public Task<Slot355LightningFlyControl> CreateFlyAsync(IconIndex icon, CancellationToken token)
        {
            return CreateNodeAsync<Slot355LightningFlyControl>(icon, token);
        }

        public Task<Slot355LightningGlowControl> CreateGlowAsync(IconIndex icon, CancellationToken token)
        {
            return CreateNodeAsync<Slot355LightningGlowControl>(icon, token);
        }

        public Task<Slot355LightningReleaseControl> CreateReleaseAsync(IconIndex icon, CancellationToken token)
        {
            return CreateNodeAsync<Slot355LightningReleaseControl>(icon, token);
        }

        private async Task<T> CreateNodeAsync<T>(IconIndex icon, CancellationToken token)
            where T : Slot355LightningControlBase
        {
            // The icon's reel and line pick the engine, and that same engine then gives the icon's
            // position. A cancelled token ends the call before any position is set.
            var engine = _engineHelper.GetEngineIndex(icon.Reel, icon.Line);
            var node = await _slotUiControlFactory.CreateAndInitializeAsync<T>(token).WithCancellation(token);
            node.SetPosition(_multiReelEngine.ReelEngines[engine].GetIconPositionOnReels(icon));
            return node;
        }
    }
}
