/*
 * Shows a jackpot popup for one win by putting the jackpot id, multiplier and prize into a shared
 * popup data queue and then asking the shared popup controller to show.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;

namespace TelmeRia.Slot.Slot.Slot379.Features
{
    public class Slot379JackpotPopupController
    {
        private readonly IJackpotPopupController    _jackpotPopupController;
        private readonly JackpotPopupDataQueue      _jackpotPopupDataQueue;

        public Slot379JackpotPopupController(IJackpotPopupController jackpotPopupController, JackpotPopupDataQueue jackpotPopupDataQueue)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue  = jackpotPopupDataQueue;
        }
        
        public Task ShowJackpotPopupAsync(int jackpotId, int multiplier, long prize, CancellationToken token)
        {
            var jackpotInfo = new JackpotPopupDto(jackpotId, multiplier, prize);
            
            // The data goes in first because ShowPopupAsync takes only the token, so the popup has
            // no other route to this win's values.
            _jackpotPopupDataQueue.Put(jackpotInfo);
            return _jackpotPopupController.ShowPopupAsync(token);
        }
    }
}
