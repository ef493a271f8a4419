/*
 * Abstract base for the popup shown when a user joins a legion. It exposes decor, title and text
 * holders, and it leaves the animation sequence to derived classes as an awaitable task that takes
 * a cancellation token.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	public abstract class LegionsUserJoinedLegionPopupBase : PopupV3Layout<Unit>
	{
		public ContainerNode RightCornerDecorHolder { get; protected set; }

		public ContainerNode LeftCornerDecorHolder { get; protected set; }

		public ContainerNode TitleHolder { get; protected set; }

		public ContainerNode TextHolder { get; protected set; }

		protected LegionsUserJoinedLegionPopupBase(ContainerNode node)
			: base(node)
		{
		}

		public abstract Task ShowAnimationsAsync(CancellationToken cancellationToken);
	}
}
