/*
 * Data a chest popup reports when it closes: what action was taken, whether the collapse option
 * was chosen, and an optional bingo reward upgrade.
 */
using Slots.Common.API.Model.BingoBoard;
using Slots.Common.Scene;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public class ChestCloseResult
    {
        public ChestCloseAction CloseAction { get; set; }
        /// <summary>
        /// BaseAlbumPotPopup.Close always overwrites this with the checkbox state.
        /// </summary>
        public bool CollapseChestChoosed { get; set; }
        public BingoRewardUpgrade BingoRewardUpgrade { get; set; }
    }
}
