/*
 * Choices for ending the album-complete popup: collect alone, or collect together with a spin or a
 * recompletion.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.AlbumCompletePopup
{
    public enum AlbumCompleteAction
    {
        Collect,
        CollectAndSpin,
        CollectAndRecomplete,
    }
}
