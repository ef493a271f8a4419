using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.Managers.TotalRewardSocial
{
    /// <summary>
    /// The platform's Playtika Rewards (One Reward) widget: the user's rewards status, its popup, and the
    /// exchange of purchase amounts into status points and reward credits.
    /// </summary>
    public interface IOneRewardWidget
    {
        event Action StatusChanged;

        event Action DataUpdated;

        event Action PopupClosed;

        TrsStatus CurrentStatus { get; }

        Task<TrsStatus> InitializeAsync(string trUrl, string appKey, string userId, string sessionId, string currency);

        void OpenPopup(string deepLink = null);

        int GetStatusPointsForAmount(double amount);

        int GetRewardCreditsForAmount(double amount);

        void RefreshData();
    }
}
