/*
 * States of the album top panel. Each member is paired through the Value attribute with a readable
 * name for the page it stands for, from not initialized to the extra set.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Collectibles.Enums
{
    public enum AlbumTopPanelState
    {
        [Value("Not initialized album page")] NotInitialized,
        [Value("Album Main page")] MainPage,
        [Value("Album Group page")] GroupPage,
        [Value("Album Star Market page")] StarMarket,
        [Value("Bingo Board page")] BingoBoard,
        [Value("Extra Set")] ExtraSet
    }
}
