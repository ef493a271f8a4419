/*
 * Button that exposes a container where a timer node can be placed.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items
{
	public interface IOverlayingButton
	{
		ContainerNode TimerPlaceholder { get; }
	}
}
