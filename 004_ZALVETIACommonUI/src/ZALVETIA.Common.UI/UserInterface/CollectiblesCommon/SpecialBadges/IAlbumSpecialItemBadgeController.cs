/*
 * A controller that builds special item badge controls from a chest's info. It returns the list
 * asynchronously at a chosen size, Regular by default, and reports how many special items the
 * chest holds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems;
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges
{
    public interface IAlbumSpecialItemBadgeController
    {
        Task<List<AlbumSpecialItemBadgeUiControl>> GetSpecialItemList(ChestInfo chestInfo, SpecialItemBadgeSize badgeSize = SpecialItemBadgeSize.Regular, CancellationToken token = default);
        int GetSpecialItemsCount(ChestInfo chestInfo);
    }
}
