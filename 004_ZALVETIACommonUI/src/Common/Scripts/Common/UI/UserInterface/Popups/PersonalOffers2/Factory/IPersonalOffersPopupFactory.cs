/*
 * Creates a personal offer popup asynchronously from a layout type and an asset key string, and
 * accepts a CancellationToken.
 */
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Templates;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Factory
{
    public interface IPersonalOffersPopupFactory
    {
        Task<IPersonalOfferPopup> CreatePopupAsync(PersonalOffersLayoutType layoutType, string assetKey, CancellationToken cancellationToken);
    }
}
