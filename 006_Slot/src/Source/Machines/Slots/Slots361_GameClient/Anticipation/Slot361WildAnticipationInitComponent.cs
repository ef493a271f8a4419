/*
 * Slot component that first runs the base initialization and then initializes the wild
 * anticipation controller, so the controller's anticipator control is created and attached during
 * component initialization.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot361.Anticipation
{
    public class Slot361WildAnticipationInitComponent : SlotComponent
    {
        private readonly Slot361WildAnticipationController _anticipationController;

        public Slot361WildAnticipationInitComponent(Slot361WildAnticipationController anticipationController)
        {
            _anticipationController = anticipationController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            await _anticipationController.InitializeAsync(token);
        }
    }
}
