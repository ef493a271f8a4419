/*
 * Lists local notification kinds with implicit values starting at zero. The trailing numbers are
 * comments only and are not member values.
 */
namespace Slots.Common.Notifications.Local
{
	public enum LocalMessageType
	{
		Boost4Hours, //48
		Boost1Hour, //3
		HourlyReminder, //50
		SuperReminder, //51
		RepeatEveryNDayReminder, //52
		CashbackLoseSpins,
		CashbackMaxWin,
		CashbackXLWins,
		CashbackLeprechaun,
		HatchingGifts,
		VegasHeist
	}
}
