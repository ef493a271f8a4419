/*
 * A tutorial page item with a background holder that shows an album reward and an album end date.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Tutorial
{
    public interface IAlbumTutorialPageItem
    {
        ContainerNode BackgroundNode { get; }
        void SetAlbumReward(long albumReward);
        void SetAlbumEndDate(DateTime albumEndDate);
    }
}
