/*
 * Exposes the image assets for a custom challenge inbox. Each enum member carries its key in a
 * Value attribute, and each property looks its image up through the base class's GetAssetV3 using
 * that key.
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
    public class CustomChallengeInboxAssets : DynamicAssetsBase
    {
        private enum AssetName
        {
            [Value("inboxBackground")] InboxBackground,
            [Value("inboxRibbon")] InboxRibbon,
        }

        public WebImageNode InboxBackground => GetAsset(AssetName.InboxBackground);
        public WebImageNode InboxRibbon => GetAsset(AssetName.InboxRibbon);

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }

        protected override string[] GetAllAssetNames()
        {
            // Enumerates every AssetName member, so adding a member to the enum also adds its key
            // to this list.
            return Enum.GetValues(typeof(AssetName)).Cast<AssetName>().Select(asset => asset.String()).ToArray();
        }

        public CustomChallengeInboxAssets(Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }
    }
}
