/*
 * Exposes the dynamic assets of a personal-offer popup as typed members. Image nodes and strings
 * are fetched by key through the DynamicAssetsBase helpers, and two boolean flags are read
 * asynchronously as object assets. The private enum lists the image and text keys.
 * GetAllAssetNames turns every enum member into its key string so the base class knows the full
 * set of names. The two flag keys are plain literals outside that enum.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne;
using Slots.Common.API;
using Slots.Common.Models;
using ZALVETIA.Common.Model.DynamicAssets;


namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOffer3PoAssets : DynamicAssetsBase
    {
        public WebImageNode Background => GetAsset(AssetName.Background);
        public WebImageNode WidgetIcon => GetAsset(AssetName.WidgetIcon);

        /// <summary>
        /// A missing text asset yields an empty string rather than null, so callers can assign it
        /// straight to a text node.
        /// </summary>
        public string DisclaimerText => GetTextAsset(AssetName.DisclaimerText.String()) ?? string.Empty;

        public string FreeButtonText => GetTextAsset(AssetName.FreeButtonText.String()) ?? string.Empty;

        public string BuyButtonText => GetTextAsset(AssetName.BuyButtonText.String()) ?? string.Empty;

        public WebImageNode NewsfeedBackground => GetAsset(AssetName.NewsfeedBackground);

        public string NewsfeedMenuText => GetTextAsset(AssetName.NewsfeedMenuText.String()) ?? string.Empty;

        public async Task<bool> InstantBuyEnabledAsync()
        {
            return await this.GetObjectAssetAsync<bool>("instantBuy");
        }

        public async Task<bool> ShowTimerAsync()
        {
            return await this.GetObjectAssetAsync<bool>("showTimer");
        }

        /// <summary>
        /// Routes every image property through GetAssetV3 using the key string of the enum member.
        /// </summary>
        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }

        protected override string[] GetAllAssetNames()
        {
            return ((AssetName[])Enum.GetValues(typeof(AssetName))).Cast<AssetName>().Select(asset => asset.String()).ToArray();
        }

        public PersonalOffer3PoAssets(Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }

        private enum AssetName
        {
            [Value("backgroundImage")]
            Background,
            [Value("widgetIconUrl")]
            WidgetIcon,
            [Value("disclaimerText")]
            DisclaimerText,
            [Value("freeButtonText")]
            FreeButtonText,
            [Value("buyButtonText")]
            BuyButtonText,
            [Value("newsfeedBackgroundUrl")]
            NewsfeedBackground,
            [Value("newsfeedMenuText")]
            NewsfeedMenuText
        }
    }
}
