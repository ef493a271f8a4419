/*
 * Exposes a single dynamic background image for the rolling personal offer under the key
 * "backgroundImage". GetAllAssetNames returns that key as the only name the base class receives.
 */
using System.Linq;
using ZALVETIA.Common.Model.DynamicAssets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.Models;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets
{
    public class PersonalOfferRollingAssets: DynamicAssetsBase
    {
        /// <summary>
        /// Looked up again on every access through GetAsset, which passes the enum's key string to
        /// GetAssetV3.
        /// </summary>
        public WebImageNode Background => GetAsset(AssetName.Background);
        
        private enum AssetName
        {
            [Value("backgroundImage")]
            Background,
        }
        
        private WebImageNode GetAsset(AssetName name)
        {
            return GetAssetV3(name.String());
        }
        
        /// <summary>
        /// Each enum member becomes one key string, so this array has a single entry.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return
                (from AssetName asset in System.Enum.GetValues(typeof(AssetName))
                    select asset.String()).ToArray();
        }

        public PersonalOfferRollingAssets(Game game, IDynamicAssetsService assetsService)
            : base(game, assetsService)
        {
        }
    }
}
