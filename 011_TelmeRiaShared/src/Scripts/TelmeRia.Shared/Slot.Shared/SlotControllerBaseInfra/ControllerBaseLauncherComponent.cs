/*
 * Creates and starts slot controllers while the component initializes asynchronously, and disposes
 * them with the component. Each injected factory is asked whether its controller is needed. Those
 * that are get built with the cancellation token, started immediately and kept in a list that
 * Dispose walks later.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Slot.SlotControllerBaseInfra
{
    public class ControllerBaseLauncherComponent : SlotComponent
    {
        private readonly IList<ISlotControllerFactory> _slotControllerFactory;
        private readonly IList<IDisposable> _controllers;

        public ControllerBaseLauncherComponent(IList<ISlotControllerFactory> slotControllerFactory)
        {
            _slotControllerFactory = slotControllerFactory;
            _controllers = new List<IDisposable>();
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            foreach (var factory in _slotControllerFactory)
            {
                if (factory.NeedToCreate())
                {
                    // Factories are awaited one after another, so a slow or cancelled creation
                    // delays or stops every factory after it in the list.
                    var controller = await factory.CreateAsync(token);
                    controller.Start();
                    _controllers.Add(controller);
                }        
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Only controllers that were created and started are in this list, so a failure
            // partway through initialization still disposes the ones added before it.
            foreach (var controller in _controllers)
            {
                controller.Dispose();
            }
        }
    }
}
