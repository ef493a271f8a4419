/*
 * Rewards popup with two screens. Arrow events let the caller page between them, and each screen
 * has a one-reward placeholder and two lines of Sku holders as linear layouts. State setters
 * switch the reward side, toggle or enable each arrow, and show two bullets.
 */
using System;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
	public interface ILootLiftRewardsPopup
	{
		event Action RightArrowClicked;
		event Action LeftArrowClicked;

		LinearLayoutGroupNode FirstScreenOneRewardPlaceholder { get; }
		LinearLayoutGroupNode SecondScreenOneRewardPlaceholder { get; }

		LinearLayoutGroupNode FirstScreenFirstLineSkuHolders { get; }
		LinearLayoutGroupNode FirstScreenSecondLineSkuHolders { get; }
		LinearLayoutGroupNode SecondScreenFirstLineSkuHolders { get; }
		LinearLayoutGroupNode SecondScreenSecondLineSkuHolders { get; }

		#region State Setters
		void RewardRightState();
		void RewardLeftState();
		void ToggleLeftArrowButtonState();
		void ToggleRightArrowButtonState();
		void EnableLeftArrow();
		void EnableRightArrow();
		void ShowTwoBullets();
		#endregion
	}
}
