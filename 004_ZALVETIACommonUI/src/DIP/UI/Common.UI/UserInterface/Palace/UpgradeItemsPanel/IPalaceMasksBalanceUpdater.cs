/*
 * Masks balance held as a long, with an interval action that animates its updates.
 */
using Monosyne.Actions.Interval;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	public interface IPalaceMasksBalanceUpdater
	{
		long MasksBalance { get; set; }

		AbstractIntervalAction MasksBalanceUpdateAnimation { get; }
	}
}
