/*
 * Shows the popup scene object named "popcorn" through the inherited free-spins popup logic, and
 * StartAnimationAsync returns the ShowPopupAsync task.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot167.Popups;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    internal class Slot167PopcornAnimationComponent :
        Slot167BaseFreeSpinsPopupComponent
    {
        protected override string PopupSceneObjectName => "popcorn";

        public Slot167PopcornAnimationComponent(
            ISlotSceneProvider slotSceneProvider)
            : base(slotSceneProvider)
        {
        }

        public Task StartAnimationAsync() => ShowPopupAsync();
    }
}
