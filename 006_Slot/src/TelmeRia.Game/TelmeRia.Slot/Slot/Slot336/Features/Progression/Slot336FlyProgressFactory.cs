/*
 * Creates the coin fly objects used by progress animations. A UI control factory builds and
 * initializes each control, and the multi-reel engine then places it at the icon's position. The
 * reel engine used is always the one chosen by the switcher config's regular slot mode.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot326.Progressive;
using TelmeRia.Slot.Slot.Slot326.Resources;
using TelmeRia.Slot.Slot.Slot336.Configs;
using Monosyne.Models;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression
{
    public class Slot336FlyProgressFactory : ISlot326FlyProgressFactory
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot336SwitcherConfig _switcherConfig;

        public Slot336FlyProgressFactory(IMultiReelEngine multiReelEngine,
                                         ISlotUiControlFactory slotUiControlFactory,
                                         Slot336SwitcherConfig switcherConfig)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _switcherConfig = switcherConfig;
        }

        public async Task<ISlot326CoinsFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin, TransformModel target,
            CancellationToken token)
        {
            // Creation and initialization are awaited first, so SetPosition acts on a ready
            // control. The token is passed through so a cancelled request stops here.
            var resultObject = await _slotUiControlFactory.CreateAndInitializeAsync<Slot336CoinsFlyObjectControl>(token);

            // RegularSlotMode indexes ReelEngines, so the start point comes from the regular reels
            // whatever mode is active.
            resultObject.SetPosition(_multiReelEngine.ReelEngines[_switcherConfig.RegularSlotMode].GetIconPositionOnReels(icon));
            return resultObject;
        }
    }
}
