/*
 * The album tutorial popup returns Unit and reports the current page index through
 * PageIndexChanged. InitializeTutorialData takes the reward, the album and promotion end dates, a
 * count of dynamic pages and a per-page image loader. It also takes an optional VIP flag that
 * defaults to false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Tutorial
{
    public interface IAlbumTutorialPopup
        : IContentViewWithResult<Unit>
            , ITutorialPopup<Unit>
    {
        event Action<int> PageIndexChanged;

        void InitializeTutorialData(long albumReward, DateTime albumEndDate, DateTime promotionEndDate, int dynamicPagesCount,
            Func<int, ContainerNode, CancellationToken, Task> loadPageImageFunction, bool isVipUser = false);
    }
}
