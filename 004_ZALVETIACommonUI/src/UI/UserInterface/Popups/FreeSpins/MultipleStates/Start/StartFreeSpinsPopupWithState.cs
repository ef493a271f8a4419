/*
 * Adds mode-numbered start states to the start popup, which close when no start button is visible.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start
{
    public class StartFreeSpinsPopupWithState : StartFreeSpinsPopup
    {
        private const string StateId = "start_freespins";

        public StartFreeSpinsPopupWithState(ContainerNode node) : base(node)
        {
        }

        public virtual async void ShowStateByMode(int modeId)
        {
            await ShowStateAsync(GetStateIdByMode(modeId));
            TryClose();
        }

        protected virtual string GetStateIdByMode(int modeId)
        {
            // The mode follows the prefix directly, so mode 3 posts "start_freespins3".
            return StateId + modeId;
        }
    }
}
