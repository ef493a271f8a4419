/*
 * Exposes the assets for a custom challenge indicator: three images and one text. Each enum member
 * carries its key in a Value attribute, and each property looks its asset up through a base-class
 * lookup using that key. Note that LiquidColor is read as an image and Description is returned as
 * CongratsText.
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
    public class CustomChallengeIndicatorAssets : DynamicAssetsBase
    {
        private enum AssetName
        {
            [Value("toasterBackground")] ToasterBackground,
            [Value("toasterRibbon")] ToasterRibbon,
            [Value("liquidColor")] LiquidColor,
            [Value("description")] Description
        }

        public WebImageNode ToasterBackground => GetAsset(AssetName.ToasterBackground);
        public WebImageNode ToasterRibbon => GetAsset(AssetName.ToasterRibbon);
        public WebImageNode Liquid => GetAsset(AssetName.LiquidColor);
        public string CongratsText => GetTextAsset(AssetName.Description);

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }

        private string GetTextAsset(AssetName name)
        {
            // name.String() is a string and cannot convert to AssetName, so this call binds to the
            // inherited string overload rather than recursing into this method.
            return GetTextAsset(name.String());
        }

        protected override string[] GetAllAssetNames()
        {
            // Enumerates every AssetName member, so the image keys and the text key are all in
            // this list.
            return Enum.GetValues(typeof(AssetName)).Cast<AssetName>().Select(asset => asset.String()).ToArray();
        }

        public CustomChallengeIndicatorAssets(Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }
    }
}
