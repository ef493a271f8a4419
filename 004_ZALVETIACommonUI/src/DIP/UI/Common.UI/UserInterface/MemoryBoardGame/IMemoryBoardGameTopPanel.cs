/*
 * Top panel of the memory board game. It exposes a logo container and three layout holders for
 * milestone, board and game prizes, along with pick and text setters, badge states, and back, info
 * and extra-picks events.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameTopPanel
	{	
		ControlNode LogoContainer { get; }
		LinearLayoutGroupNode MileStoneHolder { get; }
		LinearLayoutGroupNode BoardPrizeHolder { get; }
		LinearLayoutGroupNode GamePrizeHolder { get; }

		void SetPicksAmount(int amount);
		void SetRoundTxt(string round);
		void SetPromotionTxt(string promotion);
		void RoundBadge_Default();
		void RoundBadge_Visible();
		void StarBadge_Default();
		void StarBadge_Visible();
		void CentralBoardStates_Static();

		event Action BackButtonClicked;
		event Action InfoButtonClicked;
		event Action OpenExtraPicksPPClicked;
	}

	/// <summary>
	/// Lobby button states, from none to loading.
	/// </summary>
	public enum MemoryBoardGameLobbyButtonState
	{
		None,
		Active,
		Ready,
		New,
		Error,
		Loading
	}
}
