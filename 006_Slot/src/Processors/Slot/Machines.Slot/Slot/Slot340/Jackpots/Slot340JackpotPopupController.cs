/*
 * Shows jackpot popups for icon wins. TryShowPopupAsync drops icons that are not configured
 * jackpot cash icons. The icon overload turns the drawable index into a jackpot id. The id
 * overload queues a DTO holding the id, multiplier and prize, then asks the shared popup
 * controller to show it. Callers with an already known jackpot id can use the id overload directly
 * and skip the filter.
 */
namespace TelmeRia.Slot.Slot.Slot340.Jackpots
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.Jackpot.Controllers;
    using TelmeRia.Shared.Popups.Jackpot.Data;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using Monosyne.Tools;

    internal class Slot340JackpotPopupController
    {
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly Slot340JackpotsConfig _jackpotsConfig;
        private readonly JackpotIconsProvider _jackpotIconsProvider;

        public Slot340JackpotPopupController(
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            Slot340JackpotsConfig jackpotsConfig,
            JackpotIconsProvider jackpotIconsProvider)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotsConfig = jackpotsConfig;
            _jackpotIconsProvider = jackpotIconsProvider;
        }

        public Task TryShowPopupAsync(IconIndex icon, int multiplier, long price, CancellationToken token)
        {
            // A non-jackpot icon returns an already completed task, so nothing is queued and no
            // popup opens.
            if (false == _jackpotsConfig.JackpotCashIconIds.Contains(icon.DrawableIndex))
            {
                return Task.CompletedTask;
            }

            return AddJackpotPopupAsync(icon, multiplier, price, token);
        }

        public Task AddJackpotPopupAsync(IconIndex icon, int multiplier, long prize, CancellationToken token)
        {
            // Unlike TryShowPopupAsync, this overload does no configuration check before mapping
            // the icon.
            int myId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);

            return AddJackpotPopupAsync(myId, multiplier, prize, token);
        }

        public Task AddJackpotPopupAsync(int jackpotId, int multiplier, long prize, CancellationToken token)
        {
            JackpotPopupDto data = new JackpotPopupDto(jackpotId, multiplier, prize);

            // The show call is passed only the token, so the prize data travels through the shared
            // queue and is put there before the show is requested.
            _jackpotPopupDataQueue.Put(data);

            return _jackpotPopupController.ShowPopupAsync(token);
        }
    }
}
