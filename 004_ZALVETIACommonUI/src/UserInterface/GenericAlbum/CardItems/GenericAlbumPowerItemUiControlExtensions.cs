/*
 * Returns the scratch-card indicator placed first in a power item's ScratchCardHolder, or null
 * when the holder is empty or that child is another type.
 */
using System.Linq;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems
{
    public static class GenericAlbumPowerItemUiControlExtensions
    {
        public static GenericAlbumPowerItemScratchCardIndicationUiControl GetScratchCardIndicationUiControl(this GenericAlbumPowerItemUiControl powerItemUiControl)
        {
            return (object)powerItemUiControl.ScratchCardHolder.Children.FirstOrDefault() as GenericAlbumPowerItemScratchCardIndicationUiControl;
        }
    }
}
