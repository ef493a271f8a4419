/*
 * Collectibles icon settings that expose one IconOverlay.
 */
using ZALVETIA.Common.UserInterface.GameIconFactory;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon
{
    public interface ICollectiblesIconSettings
    {
        IconOverlay IconOverlay { get; }
    }
}
