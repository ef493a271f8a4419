/*
 * Picks the item button look from the chapter type: DESIGN sends the design event, and any other
 * chapter type sends the bonus event.
 */
using ZALVETIA.Common.UI.Model.Palace;
using Slots.Common.API.Model.Palace;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalacePanelItemUiControl
    {
        private void SetButtonStyle(PalaceChapterType chapterType)
        {
            if (chapterType == PalaceChapterType.DESIGN)
                ItemBtnStates_Design();
            else
                ItemBtnStates_Bonus();
        }
    }
}
