/*
 * Creates one sticky icon controller per grid position. Each call asynchronously creates and
 * initialises a Slot348StickyIcon UI control, then builds the controller around it. The controller
 * also gets the first reel engine and the same shared movement, fake-reels, overlapping-icons and
 * config instances, so every controller made by one factory shares them.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Progress;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot348.StickyIcons
{
    public class Slot348StickyIconControllerFactory
    {
        private readonly ISlot348IconsConfig _iconsConfig;
        /// <summary>
        /// Only its first engine is used when building controllers.
        /// </summary>
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IIconMovementController _movementController;
        private readonly Slot348FramedFakeReelsController _framedFakeReelsController;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        /// <summary>
        /// Icon id passed to each controller; it is 15 unless the constructor is given another
        /// value.
        /// </summary>
        private readonly int _emptyIconId;
        private readonly int _replacingIconId;

        public Slot348StickyIconControllerFactory(IMultiReelEngine multiReelEngine, 
            ISlotUiControlFactory controlFactory, IIconMovementController movementController, 
            Slot348FramedFakeReelsController framedFakeReelsController, ReelEngineOverlappingIconsController overlappingIconsController

            , ISlot348IconsConfig iconsConfig ,int emptyIconId = 15)
        {
            _multiReelEngine = multiReelEngine;
            _controlFactory = controlFactory;
            _movementController = movementController;
            _framedFakeReelsController = framedFakeReelsController;
            _overlappingIconsController = overlappingIconsController;
            _iconsConfig = iconsConfig;
            _emptyIconId = emptyIconId;
        }

        /// <summary>
        /// The token reaches only the control creation. Once that completes, the controller is
        /// built synchronously, always on ReelEngines[0] whatever the position.
        /// </summary>
        public async Task<Slot348StickyIconController> CreateAsync(Point position, CancellationToken token)
        {
            var controller = await _controlFactory.CreateAndInitializeAsync<Slot348StickyIcon>(token);
            return new Slot348StickyIconController(_multiReelEngine.ReelEngines[0], controller,
                _movementController, _framedFakeReelsController, position, _overlappingIconsController,_iconsConfig, _emptyIconId);
        }
        
    }
}
