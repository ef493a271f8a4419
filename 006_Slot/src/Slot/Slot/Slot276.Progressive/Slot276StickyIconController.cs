/*
 * Creates a flying item control for a feature and pins it to a grid position through the icon
 * movement controller. Pinned icons can be removed one at a time by position or all together.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Utils.DebugService;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Slots.Common.Machines.Resources;
using Core.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276StickyIconController
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IIconMovementController _iconMovementController;

        public Slot276StickyIconController(
            ISlotUiControlFactory uiControlFactory,
            IIconMovementController iconMovementController)
        {
            _uiControlFactory = uiControlFactory;
            _iconMovementController = iconMovementController;
        }

        public async Task<Slot276FlyingItemUiControl> StickIconAsync(int featureId, Point position, CancellationToken token)
        {
            // The feature id is passed to the factory as a string. If the token cancels during
            // creation, the method ends before the icon is given a position or registered.
            var icon = await _uiControlFactory.CreateAndInitializeAsync<Slot276FlyingItemUiControl>(token, featureId.ToString())
                .WithCancellation(token);
            icon.CurrentPosition = position;
            icon.FeatureId = featureId;

            // Registering the icon at this point is what lets RemoveIcon(position) find it later.
            // Callers remove it using the same CurrentPosition.
            _iconMovementController.AddIcon(icon, position);

            return icon;
        }

        public void RemoveIcons()
        {
            _iconMovementController.RemoveIcons();
        }

        public void RemoveIcon(Point position)
        {
            _iconMovementController.RemoveIcon(position);
        }
    }
}
