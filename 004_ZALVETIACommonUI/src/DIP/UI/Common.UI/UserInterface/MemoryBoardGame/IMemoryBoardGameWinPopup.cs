/*
 * Win popup with Unit as its result type, a collect event, a layout for won items, a holder for
 * flying coins, and a separate Initialize call.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameWinPopup : IPopupV3<Unit>, IContentViewWithResult<Unit>, INavigationBackSupport, IChangeOrientationSupport
	{
		event Action OnCollectClicked;

		LinearLayoutGroupNode ItemsHolder { get; }
		ContainerNode FlyCoinsHolder { get; }

		void Initialize();
	}
}
