/*
 * Base timer with separate write-only seconds, minutes and hours text, and one setter for that
 * layout.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IHoursMinutesSecondsTimer: IFormatTimer
	{
		string SecondsText { set; }
		string MinutesText { set; }
		string HoursText { set; }

		#region State Setters
		
		void SwitchToHoursMinutesSecondsState();
		#endregion
	}
}
