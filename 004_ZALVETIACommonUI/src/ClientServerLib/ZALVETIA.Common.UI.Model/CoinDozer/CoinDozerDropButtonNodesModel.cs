/*
 * Describes one coin dozer drop button: its container, its side panel, and a drop point multiplier
 * that defaults to 1 when the caller leaves it out.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.Model.CoinDozer
{
	public class CoinDozerDropButtonNodesModel
	{
		public CoinDozerDropButtonNodesModel(ContainerNode containerNode, ContainerNode sidePanelCn,
			int dropPointMultiplier = 1)
		{
			ContainerNode = containerNode;
			SidePanelCn = sidePanelCn;
			DropPointMultiplier = dropPointMultiplier;
		}

		public ContainerNode ContainerNode { get; }
		public ContainerNode SidePanelCn { get; }
		public int DropPointMultiplier { get; }
	}
}
