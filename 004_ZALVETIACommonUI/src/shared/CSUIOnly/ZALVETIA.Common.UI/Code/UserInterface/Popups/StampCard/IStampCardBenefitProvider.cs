/*
 * Gets a benefit status for a feature type asynchronously. skipReload defaults to false.
 * InvalidateConfig and the ConfigurationUpdate event cover changes to the configuration.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.FeatureChecker;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    public interface IStampCardBenefitProvider
    {
        event Action ConfigurationUpdate;

        Task<StampCardBenefitStatus> GetStatusAsync(FeatureType benefitFeatureType, bool skipReload = false);
        void InvalidateConfig();
    }
}
