/*
 * Main memory board game screen, a popup with Unit as its result type that also supports back
 * navigation and orientation changes. It exposes holders for the background, walkthrough and top
 * panel, plus two lists of containers for items and holders. It raises button and animation
 * events, and runs cancellable welcome, coins and extra pick animations. OverlapsTopArea tests an
 * item index, and ShiftTopPanelUp and RestoreTopPanelPosition move the top panel up and back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameScreen : IPopupV3<Unit>, IContentViewWithResult<Unit>, INavigationBackSupport, IChangeOrientationSupport
	{
		event Action FadeClicked;
		event Action PlantAnimEnd;
		event Action DisabledStateBtnClicked;
		event Action FirstStateBtnClicked;
		event Action BuyMoreBtnClicked;

		ContainerNode BgHolder { get; }
		ContainerNode WalkthroughHolder { get; }
		ContainerNode TopPanelHolder { get; }

		List<ContainerNode> ItemsList { get; }
		List<ContainerNode> HoldersList { get; }

		
		bool OverlapsTopArea(int index);
		void ShiftTopPanelUp();
		void RestoreTopPanelPosition();

		void SetScreenInactiveState();

		void HideScreenInactiveState();

		void SetPlantState(bool isPlant);

		Task ShowCoinsFoxAnimAsync(System.Threading.CancellationToken token);

		Task ShowExtraPickAnimAsync(System.Threading.CancellationToken token);

		#region State Setters

		void ShowActiveBoardState();

		void ShowDisabledBoardState();

		void ShowFirstBoardState();

		void ShowTooltipWaterAnimState();
		void ShowTooltipWaterDefaultState();
		#endregion

		Task ShowWelcomeAnimation(System.Threading.CancellationToken token);
	}
}
