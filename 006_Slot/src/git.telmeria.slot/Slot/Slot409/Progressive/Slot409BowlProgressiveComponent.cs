/*
 * Makes the bowl show the player's saved milestone as soon as the slot components are initialised.
 */
namespace TelmeRia.Slot.Slot.Slot409.Progressive
{
    using TelmeRia.Slot.Components;
    using Slots.Common.StagesBase;

    public class Slot409BowlProgressiveComponent : SlotComponent
    {
        private readonly Slot409BowlProgressiveController _progressiveController;
        private readonly IStageHolder _stageHolder;

        public Slot409BowlProgressiveComponent(Slot409BowlProgressiveController progressiveController,
            IStageHolder stageHolder)
        {
            this._progressiveController = progressiveController;
            this._stageHolder = stageHolder;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Unconditional, unlike the controller's UpdateIfNeeded methods, so the bowl is set
            // even when nothing advanced, e.g. to the restored milestone at game start.
            this._progressiveController.SetProgress();
        }
    }
}
