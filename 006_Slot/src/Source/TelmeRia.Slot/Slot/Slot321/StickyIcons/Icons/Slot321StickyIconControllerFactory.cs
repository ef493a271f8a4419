/*
 * Builds sticky icon controllers. Each call asynchronously creates and initializes a new icon
 * through the UI control factory, then wraps it together with the shared movement controller, the
 * cell and the price. The returned controller disposes that icon when it is disposed.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Slots.Common.Machines.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons
{
    public class Slot321StickyIconControllerFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IIconMovementController _iconMovementController;

        public Slot321StickyIconControllerFactory(ISlotUiControlFactory controlFactory,
            IIconMovementController iconMovementController)
        {
            _controlFactory = controlFactory;
            _iconMovementController = iconMovementController;
        }

        public async Task<Slot321StickyIconController> CreateAsync(IconIndex iconIndex, long price, CancellationToken token)
        {
            // The token reaches only the creation step. If creation is cancelled or fails, no
            // controller is built.
            var icon = await _controlFactory.CreateAndInitializeAsync<Slot321StickyIcon>(token);
            return new Slot321StickyIconController(_iconMovementController, icon, iconIndex, price);
        }
    }
}
