/*
 * A left side game panel that raises go-to-board, show-offer and tutorial events, with an offset
 * and a timer that updates from a TimeSpan.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    public interface ILeftSideGamePanelUiControl
    {
        event Action BtnGoToBoardClicked;
        event Action BtnShowOfferClicked;
        event Action BtnTutorialClicked;

        float Offset { get; }

        void UpdateTimer(TimeSpan timeSpan);
    }
}
