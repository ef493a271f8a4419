/*
 * Holds the outcome of the settings popup: a result type and three on/off choices, all set once in
 * the constructor and read-only afterwards.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.Settings
{
	public class SettingsPopupResult
	{
		public bool IsNotificationsOn { get; }

		public bool IsScreenLockOn { get; }

		public bool IsAdsAccepted { get; }

		public SettingsPopupResultType ResultType { get; }

		public SettingsPopupResult(SettingsPopupResultType resultType, bool isNotificationsOn, bool isScreenLockOn, bool isAdsAccepted)
		{
			ResultType = resultType;
			IsNotificationsOn = isNotificationsOn;
			IsScreenLockOn = isScreenLockOn;
			IsAdsAccepted = isAdsAccepted;
		}
	}
}
