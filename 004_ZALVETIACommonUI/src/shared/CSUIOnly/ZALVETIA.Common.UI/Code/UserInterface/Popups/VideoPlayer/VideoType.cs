/*
 * Two video formats: Bik, which is 0 and the default, and Hls.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public enum VideoType
    {
        Bik,
        Hls
    }
}
