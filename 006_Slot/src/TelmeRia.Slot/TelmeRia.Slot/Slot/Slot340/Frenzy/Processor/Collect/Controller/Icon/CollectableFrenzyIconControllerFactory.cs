/*
 * Creates and initializes a frenzy icon inside the given holder, passing the token, then wraps it
 * in a controller for that reel index; the controller's Dispose later clears that holder's
 * children.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using Slots.Common.Machines.Resources;

    public class CollectableFrenzyIconControllerFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;

        public CollectableFrenzyIconControllerFactory(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public async Task<CollectableFrenzyIconController> CreateAsync(int index, ContainerNode holder,
            CancellationToken token)
        {
            var icon = await _controlFactory.CreateAndInitializeAsync<CollectableFrenzyIcon>(holder, token);
            var controller = new CollectableFrenzyIconController(holder, icon, index);

            return controller;
        }
    }
}
