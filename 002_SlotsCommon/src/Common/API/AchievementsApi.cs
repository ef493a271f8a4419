/*
 * Fetches achievement details for a set of ids from the achievements server through a
 * BaseServerCommunicator, using a GET address built once in the constructor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Achievements;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using ApiCommunication.Network;

namespace Slots.Common.API
{
    public class AchievementsApi : ApiBaseWithSessionCheck, IAchievementsApi
    {
        public AchievementsApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Achievements))
        {
            _getAchievementsInfo = CreateAddressGet("achievementInfoList");
        }

        /// <summary>
        /// The ids array goes into a GetAchievementsInfoRequest sent as form content.
        /// ConfigureAwait(false) lets the continuation that returns the result run without the
        /// captured synchronization context.
        /// </summary>
        public async Task<IEnumerable<AchievementInfo>> GetAchievementsInfo(long[] ids)
        {
            return await RequestConveyor.MakeRequestAsync<IEnumerable<AchievementInfo>>(
                _getAchievementsInfo,
                () => new GetAchievementsInfoRequest() { achievementIds = ids },
                contentType: ApiCommunication.Network.Communication.FormContentType
            ).ConfigureAwait(false);
        }

        private readonly RpcAddress _getAchievementsInfo;
    }
}
