/*
 * Asynchronously gets the deal button image for a given personal offer as a web image node.
 */
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Slots.Common.Models;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public interface IPersonalOffersAssetsProvider
    {
        Task<WebImageNode> GetDealButtonAsync(IPersonalOffer offer);
    }
}
