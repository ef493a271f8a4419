/*
 * Timer with write-only minutes, hours and days text and two layouts: hours-minutes or
 * days-hours-minutes.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IDaysHoursMinutesTimer : IFormatTimer
	{
		string MinutesText { set; }
		string HoursText { set; }
		string DaysText { set; }

		#region State Setters
		
		void SwitchToHoursMinutesState();

		void SwitchToDaysHoursMinutesState();
		#endregion
	}
}
