/*
 * Labelled group that returns its child nodes as a list.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.ScrollArea
{
	public interface IGroup
	{
		string Label { get; }

		List<AbstractNode> GetChildren();
	}
}
