/*
 * Exposes the promotion wheel offer's close-button images for the up and down states and its
 * disclaimer text, each looked up by its enum key string. GetAllAssetNames reports all three keys
 * to the base class.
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
    public class PersonalOfferPromotionWheelAssets: DynamicAssetsBase
    {
        public WebImageNode CloseButtonUp => GetAssetV3(AssetName.CloseButtonUp.String());
        public WebImageNode CloseButtonDown => GetAssetV3(AssetName.CloseButtonDown.String());
        /// <summary>
        /// Reads an empty string when the text asset is missing.
        /// </summary>
        public string DisclaimerText => GetTextAsset(AssetName.DisclaimerText.String()) ?? string.Empty;

        /// <summary>
        /// This offer has no background key; only the close button and disclaimer are dynamic.
        /// </summary>
        private enum AssetName
        {
            [Value("closeButtonUp")]
            CloseButtonUp,
            [Value("closeButtonDown")]
            CloseButtonDown,
            [Value("disclaimerText")]
            DisclaimerText
        }

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }

        /// <summary>
        /// Returns three keys, one for each enum member, in declared order.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return 
                (from AssetName asset in System.Enum.GetValues(typeof(AssetName))
                 select asset.String()).ToArray();
        }

        public PersonalOfferPromotionWheelAssets(Game game, IDynamicAssetsService assetsService)
            : base(game, assetsService)
        {
        }
    }
}
