/*
 * Contract for benefit icons. Initialize takes the scene control, trsMultiplier and user level;
 * SetBenefitIconsStateAsync applies state and accepts an optional cancellation token; HideTooltip
 * closes the tooltip.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.BenefitIcons;

namespace ZALVETIA.Common.Model.BenefitIcons
{
    public interface IBenefitIconsController : IDisposable
    {
        void Initialize(BenefitIconsUiControl benefitIconsScene, double trsMultiplier, int userLevel);
        Task SetBenefitIconsStateAsync(BenefitIconsStateParams parameters, CancellationToken cancellationToken = default);
        void HideTooltip();
    }
}
