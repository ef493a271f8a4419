/*
 * Side panel feature state: off, locked or opened.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbySidePanel
{
	public enum LobbySidePanelFeatureState
	{
		Off,
		Locked,
		Opened
	}
}
