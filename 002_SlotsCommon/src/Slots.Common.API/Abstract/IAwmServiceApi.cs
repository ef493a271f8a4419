using System.Threading.Tasks;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API.Abstract
{
    public interface IAwmServiceApi
    {
        /// <summary>
        /// Collects AwmInfo from the server, including the global settings for all the machines.
        /// </summary>
        Task<AwmSettingsResponse> GetSettings();

        /// <summary>
        /// Collects description of an AW (Always Win) machine.
        /// </summary>
        /// <param name="albumId">album type ID to specify from which type of album you wish to play machine</param>
        Task<AlwaysWinMachineInfoResponse> GetMachine(int albumId);
 
        /// <summary>
        /// Collects spin info from an AW (Always Win) machine.
        /// </summary>
        /// <param name="machineId">AW machine ID.</param>
        Task<AwmSpinResponse> GetAwmSpinResponse(int machineId);

        /// <summary>
        /// Collects the regular lines configuration of the machine (for the free game mode).
        /// </summary>
        /// <param name="machineId">AW machine ID.</param>
        Task<AwmConfigurationResponse> GetAwmConfigurationResponse(int machineId);

        /// <summary>
        /// Cancels information about failures gained during the launch of AW machine.
        /// </summary>
        /// <param name="machineId">AW machine Id</param>
        Task<ServerResponseBase> ResetAwmCheat(int machineId);
        
        /// <summary>
        /// Collects game story information about user progression within User Metagame including:
        /// To what extent did user complete the album. To what extent did user complete the feature.
        /// Which cards the user has and to which extent did user complete the whole game.
        /// </summary>
        Task<StoryInfoResponse> GetStoryInfoResponse();
    }
}
