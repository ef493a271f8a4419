/*
 * Free-spin animation component that keeps a random-wild placement controller, a spin-stop footer
 * and a stage holder. The animation flow itself comes from FreeSpinAnimationComponent.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236FreeSpinAnimationComponent : FreeSpinAnimationComponent
    {
        private readonly ISlot236RandomWildPlacementController _placementController;
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stageHolder;

        /// <summary>
        /// The three dependencies are stored as given, without null checks.
        /// </summary>
        public Slot236FreeSpinAnimationComponent(ISlot236RandomWildPlacementController placementController, ISpinStopFooter footer, IStageHolder stageHolder)
        {
            _placementController = placementController;
            _footer = footer;
            _stageHolder = stageHolder;
        }
    }
}
