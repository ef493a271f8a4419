/*
 * A factory that produces one album special item badge asynchronously, at a requested size that
 * defaults to Regular.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges
{
    public interface IAlbumSpecialItemBadgeFactory
    {
        Task<AlbumSpecialItemBadgeUiControl> GetSpecialItemAsync(SpecialItemBadgeSize badgeSize = SpecialItemBadgeSize.Regular, CancellationToken token = default);
    }
}
