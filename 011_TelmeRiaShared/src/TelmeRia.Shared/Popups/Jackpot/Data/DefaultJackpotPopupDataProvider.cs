/*
 * Supplies jackpot popup data by dequeuing from the shared JackpotPopupDataQueue, so each call
 * consumes the oldest queued entry.
 */
namespace TelmeRia.Shared.Popups.Jackpot.Data {
    public class DefaultJackpotPopupDataProvider: IJackpotPopupDataProvider
    {
        private readonly JackpotPopupDataQueue _popupDataQueue;

        public DefaultJackpotPopupDataProvider(JackpotPopupDataQueue popupDataQueue)
        {
            _popupDataQueue = popupDataQueue;
        }

        public JackpotPopupDto GetPopupData()
        {
            return _popupDataQueue.Get();
        }
    }
}
