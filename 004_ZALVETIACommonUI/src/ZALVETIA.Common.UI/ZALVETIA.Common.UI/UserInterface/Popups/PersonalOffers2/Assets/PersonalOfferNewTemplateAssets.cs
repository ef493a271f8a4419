/*
 * Holds the dynamic asset keys for the new personal offer template. It exposes text assets as
 * strings that are never null, and the two bool assets through async reads.
 */
using Monosyne;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.DynamicAssets;
using Slots.Common.API;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Assets
{
    /// <summary>
    /// Each key here must also appear in GetAllAssetNames, or the base class is not given that
    /// name.
    /// </summary>
    internal class AssetNamesConstants
    {
        public const string Background = "backgroundImage";
        public const string BuyButtonText = "buyButtonText";
        public const string DisclaimerText = "disclaimerText";
        public const string FreeButtonText = "freeButtonText";
        public const string SaleBadge = "saleBadge";
        public const string ShowTimer = "showTimer";
    }
    
    public class PersonalOfferNewTemplateAssets : DynamicAssetsBase
    {
        public PersonalOfferNewTemplateAssets(Game game, IDynamicAssetsService assetsService) : base(game, assetsService)
        {
        }

        /// <summary>
        /// A missing text asset gives string.Empty, so callers can bind these four properties
        /// without null checks.
        /// </summary>
        public string BuyButtonText => GetTextAsset(AssetNamesConstants.BuyButtonText) ?? string.Empty;
        public string DisclaimerText => GetTextAsset(AssetNamesConstants.DisclaimerText) ?? string.Empty;
        public string FreeButtonText => GetTextAsset(AssetNamesConstants.FreeButtonText) ?? string.Empty;
        public string BackgroundUrl => GetTextAsset(AssetNamesConstants.Background) ?? string.Empty;

        /// <summary>
        /// Reads the flag through the base class's async object lookup. What a missing or non-bool
        /// asset returns depends on GetObjectAssetAsync.
        /// </summary>
        public Task<bool> ShowTimerAsync()
        {
            return GetObjectAssetAsync<bool>(AssetNamesConstants.ShowTimer);
        }

        public Task<bool> SaleBadgeEnabledAsync()
        {
            return GetObjectAssetAsync<bool>(AssetNamesConstants.SaleBadge);
        }
        
        /// <summary>
        /// Lists all six keys in one array; adding a constant above means adding it here too.
        /// </summary>
        protected override string[] GetAllAssetNames()
        {
            return new[]
            {
                AssetNamesConstants.Background, 
                AssetNamesConstants.BuyButtonText, 
                AssetNamesConstants.DisclaimerText,
                AssetNamesConstants.FreeButtonText, 
                AssetNamesConstants.SaleBadge, 
                AssetNamesConstants.ShowTimer,
            };
        }
    }
}
