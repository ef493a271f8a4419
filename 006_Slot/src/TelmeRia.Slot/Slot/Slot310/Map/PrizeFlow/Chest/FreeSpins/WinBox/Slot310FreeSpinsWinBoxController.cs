/*
 * Drives the win counter panel of the connected free-spins scene. ConnectScene finds the panel and
 * its text field and resets the text to "0". DisconnectScene drops both references, so SetWin and
 * SetWinAsync rely on a connected scene. The first positive amount after connecting posts the
 * panel's "win" state event once, tracked by a flag that connect and disconnect both reset.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox
{
    public class Slot310FreeSpinsWinBoxController : IConnectibleSceneController, ISlot310FreeSpinsWinBoxController
    {
        private const int AnimationDuration = 1000;
        
        private readonly IFramePulse _framePulse;
        private bool _isWinUpdated;
        private BitmapTextNode _winField;
        private ContainerNode _winPanel;

        public Slot310FreeSpinsWinBoxController(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public void ConnectScene(ContainerNode scene)
        {
            _winPanel = scene.FindById<ContainerNode>("win_panel");
            _winField = _winPanel.FindById<BitmapTextNode>("coins_txt");
            _winField.TextLineRenderer.Text = "0";
            _isWinUpdated = false;
        }

        public void DisconnectScene(ContainerNode scene)
        {
            _winPanel = null;
            _winField = null;
            _isWinUpdated = false;
        }
        
        public void SetWin(long winAmount)
        {
            // Amounts of zero or less only set the text, and the flag stays false. A later
            // SetWin(500) therefore still posts "win".
            if (!_isWinUpdated && winAmount > 0)
            {
                _winPanel.PostStateMachineEvent("win");
                _isWinUpdated = true;
            }
            
            // The text is replaced at once, with no count-up animation.
            _winField.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        public async Task SetWinAsync(long winAmount, CancellationToken token)
        {
            if (!_isWinUpdated && winAmount > 0)
            {
                // The flag is set only after this await returns, so if the transition is cancelled
                // and throws, the flag stays false and the next positive amount posts "win" again.
                await _winPanel.PostStateMachineEventAsync("win", token).WithCancellation(token);
                _isWinUpdated = true;
            }

            // The label's digits animate toward winAmount over AnimationDuration; the action runs
            // on the frame pulse and is awaited with the same token.
            var action = ActionHelpers.GetAnimateTextLabelDigitAction(_winField, winAmount, AnimationDuration);
            
            await _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
