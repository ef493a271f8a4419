/*
 * Declares machine feature calls: loading configuration from a path, reading user state, and
 * recovering state for a reward id.
 */
using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.MachineFeatures;

namespace Slots.Common.API.Abstract
{
    public interface IMachineFeaturesApi
    {
        Task<FeaturesConfigurationResponse> GetFeaturesConfigurationAsync(string configPath);
        Task<FeaturesUserStateResponse> GetUserStateAsync();
        Task<object> RecoverStateAsync(string rewardId);
    }
}
