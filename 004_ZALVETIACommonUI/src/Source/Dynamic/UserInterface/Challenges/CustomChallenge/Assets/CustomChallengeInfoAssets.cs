/*
 * Exposes one image asset, ViewPrizes, looked up through GetAssetV3 with the key from its enum
 * member's Value attribute. CustomChallengeInfoPopup.PostInitialize places this image into its
 * Background node.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API;
using Slots.Common.Models;
using ZALVETIA.Common.Model.DynamicAssets;

namespace ZALVETIA.Common.UserInterface.Challenges.Custom.Assets
{
    public class CustomChallengeInfoAssets : DynamicAssetsBase
    {
        private enum AssetName
        {
            [Value("viewPrizes")] ViewPrizes
        }

        public WebImageNode ViewPrizes => GetAsset(AssetName.ViewPrizes);

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }

        protected override string[] GetAllAssetNames()
        {
            // Enumerates every AssetName member, which here is the single ViewPrizes key.
            return Enum.GetValues(typeof(AssetName)).Cast<AssetName>().Select(asset => asset.String()).ToArray();
        }

        public CustomChallengeInfoAssets(Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }
    }
}
