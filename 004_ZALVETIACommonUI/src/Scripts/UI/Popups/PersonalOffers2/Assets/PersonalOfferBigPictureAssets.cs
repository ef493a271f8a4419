/*
 * Gives typed access to the dynamic assets of the big-picture personal offer: five images and two
 * texts, each looked up by the key string in its enum value's Value attribute. GetAllAssetNames
 * turns every enum member into its key, so the base class gets the full set of names.
 */
using System.Linq;
using ZALVETIA.Common.Model.DynamicAssets;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.Models;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOfferBigPictureAssets : DynamicAssetsBase
    {
        /// <summary>
        /// Each getter runs the lookup on every access; nothing is cached here.
        /// </summary>
        public WebImageNode Background => GetAssetV3(AssetName.Background.String());
        public WebImageNode BuyButtonUp => GetAssetV3(AssetName.BuyButtonUp.String());
        public WebImageNode BuyButtonDown => GetAssetV3(AssetName.BuyButtonDown.String());
        public WebImageNode CloseButton => GetAssetV3(AssetName.CloseButton.String());
        public WebImageNode NewsfeedBackground => GetAsset(AssetName.NewsfeedBackground);
        /// <summary>
        /// Missing text assets read as an empty string rather than null.
        /// </summary>
        public string NewsfeedMenuText => GetTextAsset(AssetName.NewsfeedMenuText.String()) ?? string.Empty;
        public string DisclaimerText => GetTextAsset(AssetName.DisclaimerText.String()) ?? string.Empty;
        
        /// <summary>
        /// Adding a member with a Value attribute adds its key to GetAllAssetNames with no other
        /// change.
        /// </summary>
        private enum AssetName
        {
            [Value("backgroundImage")]
            Background,
            [Value("buyButtonUp")]
            BuyButtonUp,
            [Value("buyButtonDown")]
            BuyButtonDown,
            [Value("closeButton")]
            CloseButton,
            [Value("disclaimerText")]
            DisclaimerText,
            [Value("newsfeedBackgroundUrl")]
            NewsfeedBackground,
            [Value("newsfeedMenuText")]
            NewsfeedMenuText
        }

        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }
        
        /// <summary>
        /// Enum.GetValues gives the members in value order, which here is their declared order.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return 
                (from AssetName asset in System.Enum.GetValues(typeof(AssetName))
                    select asset.String()).ToArray();
        }

        public PersonalOfferBigPictureAssets(Game game, IDynamicAssetsService assetsService)
            : base(game, assetsService)
        {
        }
    }
}
