/*
 * Popup that shows the total win and switches its scene to the won jackpot's look.
 * InitializeComponents must run before SetWinAmount, because it is what finds the "totalWin_text"
 * node.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;
    using Slots.Common.Scene.Resources.Slot;

    [SlotResource("slot/popups/jackpot/scene.object")]
    internal class Slot253JackpotPopup : PopupV3Layout<Unit>
    {
        private AbstractTextRendererNode? _totalWinText;

        public Slot253JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _totalWinText = _sceneObject.FindById<AbstractTextRendererNode>("totalWin_text");
        }
           
        public void SetWinAmount(double winAmount)
        {
            // The amount is shown with comma separators.
            _totalWinText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        /// <summary>Shows the won jackpot's look: the popup's scene has a state per jackpot ("jackpot_{id}").</summary>
        public void SetJackpot(int jackpotId)
        {
            _sceneObject.PostStateMachineEvent($"jackpot_{jackpotId}");
        }
    }
}
