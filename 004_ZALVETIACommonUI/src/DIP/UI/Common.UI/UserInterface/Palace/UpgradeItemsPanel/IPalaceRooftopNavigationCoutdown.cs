/*
 * Two write-only text fields of a rooftop countdown.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	public interface IPalaceRooftopNavigationCoutdown
	{
		string CountdownFirstField { set; }
		string CountdownSecondField { set; }

	}
}
