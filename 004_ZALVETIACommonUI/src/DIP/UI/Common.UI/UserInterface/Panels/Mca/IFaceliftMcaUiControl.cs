/*
 * Mca panel control with a settable flag for showing titles.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Mca
{
	public interface IFaceliftMcaUiControl
	{
		bool ShowTitles { get; set; }
	}
}
