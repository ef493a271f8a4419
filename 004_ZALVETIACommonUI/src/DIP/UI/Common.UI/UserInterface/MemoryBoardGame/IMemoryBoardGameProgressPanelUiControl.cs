/*
 * Progress panel for the memory board game, which is also a timer view through
 * IMemoryBoardGameTimerUi. It holds item nodes in a linear layout and raises events for the
 * activate, extra pick, tutorial and go-to-board buttons. Progress is set directly through
 * SetProgressValue or animated through the methods that return tasks. ProgressComplete can be set,
 * ProgressValue is read-only, and GetUiControl returns the underlying control.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Models;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameProgressPanelUiControl : IMemoryBoardGameTimerUi
	{
		LinearLayoutGroupNode ItemsHolder { get; }
		
		bool ProgressComplete { get; set; }
		float ProgressValue { get; }

		void InitLogo(WebImageNode webImageNode);
		event Action ActivateButtonClicked;
		event Action ExtraPickClicked;
		event Action TutorialButtonClicked;
		event Action GoToBoardButtonClicked;

		void ShowTooltip(MemoryBoardGameProgressPanelTooltipType memoryBoardGameProgressPanelTooltipType);
		void ItemCollect_Fake();
		Task UpdateProgressAsync(double currentProgress, double progressDtoBarSize, bool withFlyAnimation);
		double GetProgressBarValue();
		void TapToPlayContainer_Hide();
		void TapToPlayContainer_Show();
		void BtnActivate_UpUpgrade();
		void BtnActivate_UpMaxed();
		void GameProgress_Active();
		void GameProgress_Disabled();
		void BtnActivate_UpActivate();
		void ActivateExtraPicksBtn();
		void SetTooltipBetTxt(string text);
		void Counter_Unvisible();
		void ActivateGoPlayBtn();
		void Counter_Default();
		void SetExtraPicksAmount(string amountTxt);
		/// <summary>
		/// Dispose is declared here directly rather than through IDisposable, so a using statement
		/// cannot take a value typed as this interface.
		/// </summary>
		void Dispose();
		Task ShowProgressAnimationAsync(double currentProgress);
		void SetProgressValue(float currentProgress);
		void HideAllShining();
		Task ShowFullBarAsync();
		void ProgressBarlightning_Hide();

		void StartFullBarAnimation();
		void ProgressUpdatedAnimation_Disabled();

		UiControl GetUiControl();
	}

	public enum MemoryBoardGameProgressPanelTooltipType
	{
		Default,
		Bet,
		GettingMore,
	}
}
