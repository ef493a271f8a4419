/*
 * Drives the item card's animated states. Show and hide are posted to the bar item's state machine
 * and return a task that callers can await. The star press does the same on the star button. The
 * other methods fire synchronous events through the StateMachine part's helpers.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalacePanelItemUiControl : LayoutElementUiControl
    {
        public Task ShowAsync(CancellationToken cancellationToken)
        {
            return _barItem.PostStateMachineEventAsync(States.Show, cancellationToken);
        }

        public Task HideAsync(CancellationToken cancellationToken)
        {
            // Hide is posted only when the bar item is not already in the hide state. Otherwise a
            // completed task is returned, so awaiting callers resume at once.
            if (!_barItem.IsInState(States.Hide))
                return _barItem.PostStateMachineEventAsync(States.Hide, cancellationToken);

            return Task.CompletedTask;
        }

        public Task PressStarButtonAnimation(CancellationToken token)
        {
            return _starButton.PostStateMachineEventAsync(States.Pressed, token);
        }

        public void UpStarButton()
        {
            StarButton_Up();
        }

        public void HighlightComponent()
        {
            WalkthroughFx_Show();
        }

        public void UnhighlightComponent()
        {
            WalkthroughFx_Default();
        }

        public void Glow()
        {
            WalkthroughGlowStates_Show();
        }

        public void Explode()
        {
            WalkthroughExplosionStates_Show();
        }
    }
}
