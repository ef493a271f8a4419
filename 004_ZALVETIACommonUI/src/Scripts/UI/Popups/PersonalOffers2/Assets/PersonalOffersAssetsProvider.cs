/*
 * Gets an offer's deal button image by making a new PersonalOfferDealAssets, preloading it with
 * the offer's asset key, and then reading its DealButton.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.Models;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOffersAssetsProvider : IPersonalOffersAssetsProvider 
    {
        private readonly Game _game;
        private readonly IDynamicAssetsService _assetsService;

        public PersonalOffersAssetsProvider(Game game, IDynamicAssetsService assetsService)
        {
            _game = game;
            _assetsService = assetsService;
        }
        
        /// <summary>
        /// Each call builds and preloads its own asset set, so repeated calls for the same offer
        /// preload again.
        /// </summary>
        public async Task<WebImageNode> GetDealButtonAsync(IPersonalOffer offer)
        {
            PersonalOfferDealAssets offersAsset = new PersonalOfferDealAssets(_game, _assetsService);
            // The preload is awaited before DealButton is read so the lookup runs against assets
            // loaded for this offer's key.
            await offersAsset.PreloadAsync(offer.AssetKey);
            return offersAsset.DealButton;
        }
    }
}
