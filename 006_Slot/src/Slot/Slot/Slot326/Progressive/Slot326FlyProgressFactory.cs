/*
 * Creates the flying-coins control and places it where the given icon sits on the base reel
 * engine. The control is created and initialized asynchronously through the UI control factory,
 * then positioned using the reel engine chosen by BaseReelIndex. The origin and target transforms
 * are accepted but not read here.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Resources;
using Monosyne.Models;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    public class Slot326FlyProgressFactory : ISlot326FlyProgressFactory
    {
        private readonly ISlot326BaseConfig _baseConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot326FlyProgressFactory(ISlot326BaseConfig baseConfig,
            IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory slotUiControlFactory)
        {
            _baseConfig = baseConfig;
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
        }

        public async Task<ISlot326CoinsFlyObjectControl> CreateAsync(IconIndex icon,
            TransformModel origin,
            TransformModel target,
            CancellationToken token)
        {
            var control = await _slotUiControlFactory.CreateAndInitializeAsync<Slot326CoinsFlyObjectControl>(token);
            // Positioned before returning, so the caller attaches a control that already sits on
            // the icon.
            control.SetPosition(_multiReelEngine.ReelEngines[_baseConfig.BaseReelIndex].GetIconPositionOnReels(icon));
            return control;
        }
    }
}
