/*
 * Lists the rank a rivalry item can show, from none to fifth, and the side of its tooltip.
 */
namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	public enum LegionsRivalryItemRankStates
	{
		NoRank,
		First,
		Second,
		Third,
		Fourth,
		Fifth
	}

	public enum LegionsRivalryItemTooltipStates
	{
		Off,
		Left,
		Right,
	}
}
