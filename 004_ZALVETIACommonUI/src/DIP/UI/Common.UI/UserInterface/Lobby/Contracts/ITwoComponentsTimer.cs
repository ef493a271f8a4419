/*
 * Timer with two write-only text slots, left and right.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface ITwoComponentsTimer : IFormatTimer
	{
		string LeftText { set; }
		string RightText { set; }
	}
}
