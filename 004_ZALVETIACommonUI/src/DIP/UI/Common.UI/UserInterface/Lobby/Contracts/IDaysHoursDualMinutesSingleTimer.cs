/*
 * Timer with separate write-only minutes, hours and days text, and three layouts: hours-minutes,
 * days-hours and minutes only.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IDaysHoursDualMinutesSingleTimer : IFormatTimer
	{
		string MinutesText { set; }
		string HoursText { set; }
		string DaysText { set; }

		#region State Setters

		void SwitchToHoursMinutesState();

		void SwitchToDaysHoursState();

		void SwitchToMinutesSingleState();
		#endregion
	}
}
