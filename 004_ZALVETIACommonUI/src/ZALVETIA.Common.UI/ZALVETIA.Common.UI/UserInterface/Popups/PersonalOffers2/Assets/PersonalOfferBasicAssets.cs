/*
 * Holds the asset set for the basic personal-offer popup: a single background image key that both
 * the Background property and GetAllAssetNames take from the private enum.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API;
using Slots.Common.Models;
using ZALVETIA.Common.Model.DynamicAssets;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOfferBasicAssets : DynamicAssetsBase
    {
        public PersonalOfferBasicAssets(Monosyne.Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }

        public WebImageNode Background => GetAssetV3(AssetName.Background.String());

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }
        protected override string[] GetAllAssetNames()
        {
            // Every enum member becomes its key string, so with one member this returns a
            // one-element array.
            return ((AssetName[])Enum.GetValues(typeof(AssetName))).Cast<AssetName>().Select(asset => asset.String()).ToArray();
        }
        
        private enum AssetName
        {
            [Value("backgroundImage")]
            Background
        }

    }
}
