/*
 * Holds the scene containers that make up the coin dozer screen: the board background, top panel
 * and corners, pusher, close and info buttons, the element under the pusher, the winning and coin
 * areas, the dividers, the side walls and the counter text background. The constructor takes them
 * all at once, and every property is read-only after that. The drop buttons are kept as a list of
 * their own models, so one model can describe any number of buttons.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.Model.CoinDozer
{
	public class CoinDozerArtNodesModel
	{
		public CoinDozerArtNodesModel(ContainerNode backgroundCn, ContainerNode boardBackgroundCn,
			ContainerNode topPanelCn, ContainerNode topCornersCn, ContainerNode pusherCn, ContainerNode closeButtonCn,
			ContainerNode infoButtonCn, ContainerNode elementUnderPusherCn, ContainerNode winningAreaCn,
			ContainerNode leftDividerCn, ContainerNode rightDividerCn, ContainerNode coinAreaCn,
			List<CoinDozerDropButtonNodesModel> dropButtonNodes, ContainerNode counterTextBackgroundCn,
			ContainerNode leftWallCn, ContainerNode rightWallCn)
		{
			BackgroundCn = backgroundCn;
			BoardBackgroundCn = boardBackgroundCn;
			TopPanelCn = topPanelCn;
			TopCornersCn = topCornersCn;
			PusherCn = pusherCn;
			CloseButtonCn = closeButtonCn;
			InfoButtonCn = infoButtonCn;
			ElementUnderPusherCn = elementUnderPusherCn;
			WinningAreaCn = winningAreaCn;
			LeftDividerCn = leftDividerCn;
			RightDividerCn = rightDividerCn;
			CoinAreaCn = coinAreaCn;
			CounterTextBackgroundCn = counterTextBackgroundCn;
			LeftWallCn = leftWallCn;
			RightWallCn = rightWallCn;

			// The list is stored as given, not copied, so later changes the caller makes to it
			// show up through DropButtonNodes.
			DropButtonNodes = dropButtonNodes;
		}

		public ContainerNode BackgroundCn { get; }
		public ContainerNode BoardBackgroundCn { get; }
		public ContainerNode TopPanelCn { get; }
		public ContainerNode TopCornersCn { get; }
		public ContainerNode PusherCn { get; }
		public ContainerNode CloseButtonCn { get; }
		public ContainerNode InfoButtonCn { get; }
		public ContainerNode ElementUnderPusherCn { get; }
		public ContainerNode WinningAreaCn { get; }
		public ContainerNode LeftDividerCn { get; }
		public ContainerNode RightDividerCn { get; }
		public ContainerNode CoinAreaCn { get; }
		public ContainerNode CounterTextBackgroundCn { get; }
		public ContainerNode LeftWallCn { get; }
		public ContainerNode RightWallCn { get; }

		/// <summary>
		/// Each entry pairs a drop button's container with its side panel and its point multiplier.
		/// </summary>
		public List<CoinDozerDropButtonNodesModel> DropButtonNodes { get; }
	}
}
