/*
 * Prize popup for the memory board game. It combines the popup, result, back-navigation and
 * orientation contracts, with Unit as its result type. It takes one or two reward controls and a
 * jackpot amount, exposes a holder for flying coins, raises ShowComplete, and hides its grand view
 * asynchronously with a cancellation token. Its state setters cover seven win types, each with an
 * ItemLeft and an ItemRight setter, and ten benefits, each with a Benefit_ and a Benefit1_ setter.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGamePrizePopup : IPopupV3<Unit>, IContentViewWithResult<Unit>, INavigationBackSupport, IChangeOrientationSupport
	{
		event Action ShowComplete;

		ContainerNode FlyCoinsHolder { get; }

		void SetReward(LayoutElementUiControlBase rewardUiControl);
		void SetRewards(LayoutElementUiControlBase icon1, LayoutElementUiControlBase icon2);
		void SetJackpotAmount(double amount);
		Task GrandPopupHideAsync(System.Threading.CancellationToken token);
		#region State Setters

		void Popups_Jackpot();
		void ItemRight_WinMoneyTree();
		void ItemLeft_WinMoneyTree();
		void ItemRight_WinJackpotTree();
		void ItemLeft_WinJackpotTree();
		void ItemRight_WinSmall();
		void ItemLeft_WinSmall();
		void ItemRight_WinBenefitTree();
		void Benefit1_DoubleXP();
		void ItemLeft_WinBenefitTree();
		void Benefit_DoubleXP();
		void Benefit1_TripleXP();
		void Benefit_TripleXP();
		void Benefit1_QuadXP();
		void Benefit_QuadXP();
		void Benefit_BenefitGiftX2();
		void Benefit1_BenefitGiftX2();
		void Benefit_BenefitGiftX3();
		void Benefit1_BenefitGiftX3();
		void Benefit1_CashBack();
		void Benefit_CashBack();
		void Benefit1_MegaBonus();
		void Benefit_MegaBonus();
		void Benefit1_ExpressLobbyBonus();
		void Benefit_ExpressLobbyBonus();
		void Benefit_BoostMode();
		void Benefit1_BoostMode();
		void ItemRight_WinWaterTree();
		void ItemLeft_WinWaterTree();
		void ItemRight_WinPickCrown();
		void ItemLeft_WinPickCrown();
		void Benefit1_BoardPrize();
		void Benefit_BoardPrize();
		#endregion


		/// <summary>
		/// Lets callers check whether the popup was disposed before they touch it.
		/// </summary>
		bool IsDisposed { get; }


		#region State Setters
		void ItemRight_WinRewardsTree();
		void ItemLeft_WinRewardsTree();
		#endregion
	}
}
