/*
 * Exposes a sequence of dynamic icons held by a lobby element.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UserInterface.Lobby.Items;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items
{
	public interface IDynamicIconsHolder
	{
		IEnumerable<IDynamicIcon> Icons { get; }
	}
}
