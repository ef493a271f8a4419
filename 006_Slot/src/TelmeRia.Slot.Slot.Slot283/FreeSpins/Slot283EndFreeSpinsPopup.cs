/*
 * End-of-free-spins popup that also drives a "pages" child node. Init sets the spin count and win
 * amount, switches the pages node to the requested page, and then posts the given state to the
 * popup scene. Init needs InitializeComponents to have run first, because that is where the pages
 * node is found.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot283.FreeSpins
{
    public class Slot283EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        private AbstractNode _popupPagesObject;
        public Slot283EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _popupPagesObject = _sceneObject.FindById<AbstractNode>("pages");
        }

        public void Init(string state, int pageId, int count, double winAmount)
        {
            SetFreeSpinCount(count);
            SetWinAmount(winAmount);
            // The event name is built from the page number, so a pageId of 2 posts "page2".
            _popupPagesObject.PostStateMachineEvent($"page{pageId}");
            // The returned task is not awaited, so Init returns before the state change completes.
            _sceneObject.PostStateMachineEventAsync(state, _cancelationToken);
        }
    }
}
