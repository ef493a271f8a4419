/*
 * Adds two write-only text fields, one named for days or hours and one for hours or minutes.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IDaysHoursOrHoursMinutes : IHoursMinutesSecondsTimer
	{
		string HoursOrMinutes { set; }
		string DaysOrHours { set; }
	}
}
