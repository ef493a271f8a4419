/*
 * Contract for the XBlast sheet screen's top panel. It raises events for the info and extra-pick
 * buttons and for a lose-screen request. It also sets up the board progress meter and header, the
 * extra-pick amount and reward, and card states. Layout and container nodes are exposed as
 * read-only properties.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen
{
    public interface IXBlastSheetScreenTopPanel
    {
        event Action InfoButtonClicked;

        event Action ExtraPickButtonClicked;

        event Action ShowLoseScreen;

        void InitBoardsProgressMeter(int boardPosition, int totalBoardsAmount);

        /// <summary>
        /// The reward takes a preformatted string, whereas SetExtraPickAmount takes an int.
        /// </summary>
        void ChangeExtraPickReward(string extraPicksAmount);

        void SetExtraPickAmount(int extraPicksAmount);

        /// <summary>
        /// Returns a Task, so callers can await the activation before continuing.
        /// </summary>
        Task ActivateExtraPick();

        void InitStaticBoardHeader(string blastGameBoardTitle);
        /// <summary>
        /// The animated header takes a prize title in addition to the board title that the static
        /// header uses.
        /// </summary>
        void InitAnimBoardHeader(
            string blastGameBoardTitle,
            string blastGameBlastPrizeTitle);

        LinearLayoutGroupNode BoardItemsHolder { get; }

        LinearLayoutGroupNode TotalItemsHolder { get; }

        ContainerNode ExtraPickContainer { get; }

        RenderStatesNode PrizeContainer { get; }

        ContainerNode ExtraPickIndication { get; }

        ContainerNode ExtraPickIndicationDisable { get; }

        ContainerNode TooltipBgHolder { get; }

        ContainerNode TooltipTextHolder { get; }

        ControlNode LogoContainer { get; }

        void ShowFakeLoseScreen();

        void StatesCard_ActiveCard();
        void StatesCard_DisCard();
        
    }
}
