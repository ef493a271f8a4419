/*
 * Adds a write-only days field and a days layout to the hours-minutes-seconds timer.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IDaysHoursMinutesSecondsTimer : IHoursMinutesSecondsTimer
	{
		string DaysText { set; }

		#region State Setters
		void SwitchToDaysFormat();
		#endregion
	}
}
