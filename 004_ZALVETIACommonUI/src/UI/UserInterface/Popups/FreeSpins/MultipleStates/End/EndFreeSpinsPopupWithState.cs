/*
 * Adds mode-numbered win states to the multi-state end popup, with the same close-after-state
 * rule.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End
{
    public class EndFreeSpinsPopupWithState : EndFreeSpinsPopup
    {
        public EndFreeSpinsPopupWithState(ContainerNode node) : base(node)
        {
        }

        public virtual async void ShowStateByMode(int modeId)
        {
            await ShowStateAsync(GetStateIdByMode(modeId));
            TryClose();
        }

        protected virtual string GetStateIdByMode(int modeId)
        {
            // The mode is appended with no separator, so mode 2 posts "win2" to the page.
            return "win" + modeId;
        }
    }
}
