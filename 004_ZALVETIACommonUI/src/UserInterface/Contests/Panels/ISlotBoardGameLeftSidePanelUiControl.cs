/*
 * The board game side panel on a slot machine extends the left-side game panel with its UiControl,
 * an offset and a disabled mode. It switches between a disabled mode, which takes a bet value, and
 * an enabled mode. It updates progress, status and the extra-picks amount. The progress icon,
 * tooltip and logo are passed in as web image nodes. UpdateProgress can be awaited and takes a
 * progress value together with a total.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.Models;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    public interface ISlotBoardGameLeftSidePanelUiControl : ILeftSideGamePanelUiControl
    {
        UiControl UiControl { get; }

        /// <summary>
        /// The base interface also declares Offset, and one property in an implementing class
        /// satisfies both declarations.
        /// </summary>
        float Offset { get; }

        bool IsDisabledMode { get; }

        void ShowTooltip(float currentProgress = 0);

        void SetDisabledPanelMode(long betValue);

        void SetEnabledPanelMode();

        void SetProgress(float currentProgress, BoardGameProgressStatus status = BoardGameProgressStatus.CollectingPrizeForTier);

        void InitProgressIcon(WebImageNode renderTargetIcon);

        void InitTooltip(WebImageNode tooltip);

        void UpdatePanel(int extraPicksAmount, float currentProgress, BoardGameProgressStatus status);

        void SetExtraPicksAmount(int extraPicksAmount);

        void InitLogo(WebImageNode logo);

        Task UpdateProgress(double progress, double totalValue);

        void GameProgress_FullBar();
    }
}
