/*
 * Rooftop navigation control with a click event, an enabled flag, a state that can be set and read
 * back, and a cancellable asynchronous attempt to hide.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	public interface IPalaceRooftopNavigatorUiControl
	{
		event Action NavigationClicked;

		bool NavigationButtonEnabled { get; set; }

		void SetRooftopNavigationState(PalaceRooftopNavigationState state);

		PalaceRooftopNavigationState GetRooftopNavigationState();

		Task TryHideRooftopNavigationAsync(CancellationToken token);
	}

	/// <summary>
	/// Rooftop navigation states: hidden, closed, completed or active.
	/// </summary>
	public enum PalaceRooftopNavigationState
	{
		Hidden,
		Closed,
		Completed,
		Active
	}
}
