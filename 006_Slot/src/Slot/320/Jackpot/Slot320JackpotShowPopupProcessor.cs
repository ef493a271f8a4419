/*
 * Shows the jackpot popup for the current spin. It reads the jackpot data from the data provider,
 * passes it with the caller's token to the popup controller, and returns that controller's task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotShowPopupProcessor
    {
        private readonly Slot320JackpotDataProvider _jackpotDataProvider;
        private readonly ISlot320JackpotPopupController _jackpotPopupController;

        public Slot320JackpotShowPopupProcessor(
            Slot320JackpotDataProvider jackpotDataProvider, 
            ISlot320JackpotPopupController jackpotPopupController)
        {
            _jackpotDataProvider = jackpotDataProvider;
            _jackpotPopupController = jackpotPopupController;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            var dto = _jackpotDataProvider.GetJackpotData();
            return _jackpotPopupController.ShowPopupAsync(dto, token);
        }
    }
}
