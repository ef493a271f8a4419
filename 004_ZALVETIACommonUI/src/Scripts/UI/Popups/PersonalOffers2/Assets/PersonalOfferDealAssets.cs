/*
 * Exposes one dynamic image, the deal button, under the key "dealButtonURL". GetAllAssetNames
 * reports that single key to the base class.
 */
using ZALVETIA.Common.Model.DynamicAssets;
using Monosyne;
using Monosyne.Ext;
using System.Linq;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.Models;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOfferDealAssets: DynamicAssetsBase
    {
        public WebImageNode DealButton => GetAssetV3(AssetName.DealButton.String());
        
        /// <summary>
        /// A new member with a Value attribute is added automatically to the names returned by
        /// GetAllAssetNames.
        /// </summary>
        private enum AssetName
        {
            [Value("dealButtonURL")]
            DealButton,
        }
        
        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }
        
        /// <summary>
        /// With one member this returns a one-element array.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return
                (from AssetName asset in System.Enum.GetValues(typeof(AssetName))
                    select asset.String()).ToArray();
        }

        public PersonalOfferDealAssets(Game game, IDynamicAssetsService assetsService)
            : base(game, assetsService)
        {
        }
    }
}
