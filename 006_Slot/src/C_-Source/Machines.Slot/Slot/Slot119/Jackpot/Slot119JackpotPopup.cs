/*
 * Jackpot win popup with skip support. It adds only the choice of text page, picked from the
 * counted icon amount.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.Jackpot
{
    internal class Slot119JackpotPopup : InnerJackpotPopupWithSkipV3
    {
        public Slot119JackpotPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Three or more give "grand_txt", two give "major_txt" and one gives "minor_txt". With
        /// zero, or with no "page" node, nothing is posted.
        /// </summary>
        public void SetPage(int doubloonCount)
        {
            var page = BfSearch<ControlNode>("page");
            if(page == null) return;
            if(doubloonCount >= 3)
                page.PostStateMachineEvent("grand_txt");
            else if(doubloonCount >= 2)
                page.PostStateMachineEvent("major_txt");
            else if(doubloonCount >= 1)
                page.PostStateMachineEvent("minor_txt");
        }
    }
}
