using System;
using System.Threading.Tasks;

namespace Slots.Common.Managers.TotalRewardSocial
{
	public interface ITrsController
	{
		TrsStatusType CurrentStatus { get; }

		long StatusPoints { get; }

		int GetStatusPointsAmountForPurchase(double amount);

		int GetRewardCreditsAmountForPurchase(double amount);

		long GetStatusPointsForLevelUp();

		void HandleLevelUp();

		void HandleSuccessfulPurchase();

		event Action Initialized;

		/// <summary>
		/// Should show popup, Promotions displayed in lobby, games allowed to be played
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
		/// </value>
		bool IsEnabled { get; }

		/// <summary>
		/// Specified whether TR Status should be displayed in lobby and in machines
		/// Should display is not available popup on games
		/// </summary>
		bool IsTrEnabled { get; }

		bool IsFeatureEnabled { get; }

		Task OpenConsentPopupAsync();

		Task OpenTrsNativePopup();
		Task ShowDelayedPopup();

		void Initialize();

		bool IsInitialized { get; }

		event Action<TrsStatusType?> StatusUpdate;
	}
}
