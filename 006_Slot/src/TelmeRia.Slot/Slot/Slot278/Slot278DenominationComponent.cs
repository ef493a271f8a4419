using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot278.Progress.Controllers;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The denomination of slot 278 on its screen: the current level's progress (the bonus progress) is enabled while
    /// the bet is above the denomination, and dimmed below it; the controller follows the denomination controller from
    /// the slot's start and is let go as the slot goes.
    /// </summary>
    public class Slot278DenominationComponent : SlotComponent
    {
        private readonly Slot278CurrentLevelProgressController _currentLevelProgressController;

        public Slot278DenominationComponent(Slot278CurrentLevelProgressController currentLevelProgressController)
        {
            _currentLevelProgressController = currentLevelProgressController;
        }

        public override void Dispose()
        {
            _currentLevelProgressController.Dispose();
            base.Dispose();
        }
    }
}
