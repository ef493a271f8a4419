using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface IMilestoneApi
    {
        /// <summary>
        /// Gets milestones info.
        /// </summary>
        /// <returns>Milestones info.</returns>
        Task<Model.MilestoneInfoResponse> GetMilestonesAsync(string featureName);

        /// <summary>
        /// Changes milestone show status
        /// </summary>
        Task SetShownStatusAsync(string featureName);
    }
}
