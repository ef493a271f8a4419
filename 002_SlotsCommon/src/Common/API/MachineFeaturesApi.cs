/*
 * Talks to the MachineFeatures server: fetches a feature configuration by path, fetches the user's
 * feature state, and posts a reward activation. The three path fragments are fields, and each call
 * builds its address from them anew.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;
using Slots.Common.API.Model.MachineFeatures;

namespace Slots.Common.API
{
    public class MachineFeaturesApi: ApiBaseWithSessionCheck, IMachineFeaturesApi
    {
        /// <summary>
        /// Configuration requests append the caller's path, so configPath "slot5" becomes
        /// "bet/slot5"; an empty path leaves a trailing slash.
        /// </summary>
        private readonly string _getConfigurationAddress = "bet";
        private readonly string _stateConfigurationAddress = "user";
        private readonly string _stateActivateAddress = "reward/activate";

        public MachineFeaturesApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MachineFeatures))
        { }

        public Task<FeaturesConfigurationResponse> GetFeaturesConfigurationAsync(string configPath)
        {
            var address = CreateAddressGet($"{_getConfigurationAddress}/{configPath}");

            return RequestConveyor.MakeRequestAsync<FeaturesConfigurationResponse>(address, () => new {});
        }

        public Task<FeaturesUserStateResponse> GetUserStateAsync()
        {
            var address = CreateAddressGet($"{_stateConfigurationAddress}");

            // Sends an empty body; the server identifies the user through the session-checked
            // conveyor, not through any id here.
            return RequestConveyor.MakeRequestAsync<FeaturesUserStateResponse>(address, () => new { });
        }

        /// <summary>
        /// Posts the reward id to "reward/activate"; the response is left untyped as object.
        /// </summary>
        public Task<object> RecoverStateAsync(string rewardId)
        {
            var address = CreateAddressPost($"{_stateActivateAddress}");

            return RequestConveyor.MakeRequestAsync<object>(address, () => new ActivateRewardRequest{ rewardId = rewardId});
        }
    }
}
