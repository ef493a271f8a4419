/*
 * Maps the new-look personal offer's images (background, close button up and down states, newsfeed
 * background) and texts (disclaimer, newsfeed menu) to the key strings in its enum. Image getters
 * call GetAssetV3 on every access, and text getters fall back to an empty string. GetAllAssetNames
 * lists every key so the base class knows the whole set.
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
    public class PersonalOfferNewLookAssets : DynamicAssetsBase
    {
        public WebImageNode Background => GetAssetV3(AssetName.Background.String());
        /// <summary>
        /// The up and down close-button images come from separate keys, one for each button state.
        /// </summary>
        public WebImageNode CloseButtonUp => GetAssetV3(AssetName.CloseButtonUp.String());
        public WebImageNode CloseButtonDown => GetAssetV3(AssetName.CloseButtonDown.String());
        public WebImageNode NewsfeedBackground => GetAsset(AssetName.NewsfeedBackground);
        /// <summary>
        /// The null check means callers can assign this text directly without checking for null.
        /// </summary>
        public string NewsfeedMenuText => GetTextAsset(AssetName.NewsfeedMenuText.String()) ?? string.Empty;
        public string DisclaimerText => GetTextAsset(AssetName.DisclaimerText.String()) ?? string.Empty;
        private enum AssetName
        {
            [Value("backgroundImage")]
            Background,
            [Value("closeButtonUp")]
            CloseButtonUp,
            [Value("closeButtonDown")]
            CloseButtonDown,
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
        /// Built from all six enum members, so the image keys and text keys come back together in
        /// declared order.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return 
                (from AssetName asset in System.Enum.GetValues(typeof(AssetName))
                    select asset.String()).ToArray();
        }
        
        public PersonalOfferNewLookAssets(Game game, IDynamicAssetsService assetsService) 
            : base(game, assetsService)
        {
        }
    }
}
