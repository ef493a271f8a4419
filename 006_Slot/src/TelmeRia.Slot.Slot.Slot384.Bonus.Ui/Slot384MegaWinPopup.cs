/*
 * Mega win popup loaded from a scene resource. Once its components are found, the total win text
 * can be set, and Show and Hide post state machine events. The returned tasks are tied to the
 * given cancellation token.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Ui
{
    [SlotResource("slot/popups/jackpot/mega.object")]
    [NotUniquePerMoment(1)]
    public class Slot384MegaWinPopup : PopupV3Layout<Unit>
    {
        private const string WinTextNodeId = "total_win_text";
        
        private BitmapTextNode _winText;
        
        public Slot384MegaWinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            // The text node may be absent from the scene. In that case _winText stays null, and
            // SetWinText becomes a no-op.
            _winText = _sceneObject.FindById<BitmapTextNode>(WinTextNodeId);
        }

        public Task ShowAsync(System.Threading.CancellationToken token)
        {
            return PostStateEvent("show", token);
        }

        public Task Hide(System.Threading.CancellationToken token)
        {
            return PostStateEvent("hide", token);
        }
        
        public void SetWinText(long value)
        {
            // The guard covers scenes without total_win_text, so setting the value never touches a
            // missing node.
            if (_winText != null)
            {
                _winText.TextLineRenderer.Text = value.ToCommaSeparatedString();
            }
        }

        private Task PostStateEvent(string @event, System.Threading.CancellationToken token)
        {
            // Show and Hide share this path. Unlike the start popup, any exception raised here
            // goes straight to the caller.
            return _sceneObject.PostStateMachineEventAsync(@event, token).WithCancellation(token);
        }
    }
}
