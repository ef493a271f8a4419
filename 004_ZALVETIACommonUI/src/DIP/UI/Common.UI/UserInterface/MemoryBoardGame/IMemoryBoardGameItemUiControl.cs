/*
 * Contract for one memory board item. It raises ItemClicked, toggles its hidden and active flags,
 * and takes a chest benefit control or a coin amount. It has state setters for each win type and
 * benefit. WaitBenefitAnimByEventAsync takes an Action and returns a task. ShowEffectAsync takes a
 * cancellation token, so the effect can be abandoned.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameItemUiControl
	{
		event Action ItemClicked;
		void SetHidden(bool value);
		void SetActive(bool value);

		void SetReward(UiControl chestBenefit);
		void SetStaticReward(UiControl chestBenefit);
		void SetCoinsValue(double coins);

		Task WaitBenefitAnimByEventAsync(Action animAction);
		Task ShowEffectAsync(System.Threading.CancellationToken token);

		#region State Setters

		void Item_Default();
		void Item_AnimGrow();
		void Item_Up();
		void Item_WinSmall();
		void Item_WinSmallStatic();
		void Item_WinWaterTree();
		void Item_WinWaterTreeStatic();
		void Item_WinBoostMode();
		void Item_WinBoostModeStatic();
		void Item_WinJackpotTree();
		void Item_WinJackpotTreeStatic();
		void Item_WinMoneyTree();
		void Item_WinMoneyTreeStatic();
		void Item_WinPickCrown();
		void Item_WinPickCrownStatic();
		/// <summary>
		/// Each Benefit_ setter has a BenefitStatic_ setter with the same suffix, ten pairs in all.
		/// </summary>
		void Benefit_BenefitBoostMode();
		void Benefit_DoubleXP();
		void Benefit_TripleXP();
		void Benefit_MegaBonus();
		void Benefit_BenefitExpressLobbyBonus();
		void Benefit_BoardPrize();
		void Benefit_BenefitGiftX2();
		void Benefit_BenefitGiftX3();
		void Benefit_QuadXP();
		void Benefit_CashBack();
		void BenefitStatic_BenefitBoostMode();
		void BenefitStatic_DoubleXP();
		void BenefitStatic_TripleXP();
		void BenefitStatic_MegaBonus();
		void BenefitStatic_BenefitExpressLobbyBonus();
		void BenefitStatic_BoardPrize();
		void BenefitStatic_BenefitGiftX2();
		void BenefitStatic_BenefitGiftX3();
		void BenefitStatic_QuadXP();
		void BenefitStatic_CashBack();
		/// <summary>
		/// The rewards tree pair breaks the Item_Win...Static naming, because its static setter is
		/// Item_RewardsTreeStatic.
		/// </summary>
		void Item_WinRewardsTree();
		void Item_RewardsTreeStatic();
		#endregion
	}
}
