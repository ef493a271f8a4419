/*
 * Factory contract that builds the boost-mode popups asynchronously. These are a benefits popup
 * set up from an icons controller, pricing, duration and SKU inputs, a tutorial popup, and a
 * generic popup for the boost-lost message.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BoostMode;
using ZALVETIA.Common.UI.UserInterface.BoostMode.Tutorial;
using ZALVETIA.Common.UserInterface.BoostMode.BenefitsPopupItems;
using ZALVETIA.Common.UserInterface.Popups;
using Slots.Common.API.Model.SkuData;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.BoostMode
{
    public interface IBoostScreenFactory
    {
        /// <summary>
        /// Price and durationHours are taken as strings while amounts and ids stay numeric, so
        /// callers format those two values before the call.
        /// </summary>
        Task<IBenefitsPopup> BoostBenefitsPopupAsync(
            IBenefitIconsController iconsController,
            double trsMultiplier,
            int userLevel,
            string price,
            string durationHours,
            int pageId,
            double purchaseAmount,
            int extraPicksAmount,
            long craftingPackageId,
            int collectiblesPackageId,
            NewExtraPicksSkuData newExtraPicksSkuData,
            TreatPointsSkuData treatPointsSku);

        Task<BoostTutorialPopup> BoostTutorialPopupAsync();

        Task<IGenericPopup> BoostLostMessagePopupAsync();
    }
}
