/*
 * Queries contest settings, contest lists, single-contest details, winnings history and a contact
 * token from the contests service. The constructor builds five POST addresses once through a
 * ClientApiServerCommunicator. Each method sends one request through
 * MakeRequestWithWrapExceptionAsync, with the body supplied by a delegate. The fields are readonly
 * and set only in the constructor, so the methods keep no state between calls and can be used in
 * any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Contests;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class ContestApi : ApiBaseWithSessionCheck, IContestApi
    {
        private readonly RpcAddress _getContestSettingsAddress;
        private readonly RpcAddress _getContestsAddress;
        private readonly RpcAddress _getContestInfoAddress;
        private readonly RpcAddress _getWinningsAddress;
        private readonly RpcAddress _getContactTokenAddress;

        public ContestApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new ClientApiServerCommunicator(ServerType.Contests))
        {
            // This endpoint name has no .do suffix, unlike the other four.
            _getContestSettingsAddress = CreateAddressPost("getContestsSettings");
            _getContestsAddress = CreateAddressPost("get_contests_list.do");
            _getContestInfoAddress = CreateAddressPost("get_contest_info.do");
            _getWinningsAddress = CreateAddressPost("get_winnings_history.do");
            _getContactTokenAddress = CreateAddressPost("get_contact_token.do");
        }

        public Task<ContestsSettingsResponse> GetContestSettingsAsync()
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<ContestsSettingsResponse>(
                _getContestSettingsAddress, () => new
                {
                });
        }

        /// <summary>
        /// The single game type is wrapped in a one-element array, so 7 is sent as [7], and
        /// includeClosed is always false.
        /// </summary>
        public Task<IEnumerable<ContestUserListResponse>> GetContestsAsync(int userLevel, int gameTypeId)
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<IEnumerable<ContestUserListResponse>>(
                _getContestsAddress, () => new ContestsListRequest
                {
                    userLevel = userLevel,
                    gameTypeIds = new[] {gameTypeId},
                    includeClosed = false,
                });
        }

        public Task<ContestInfoResponse> GetContestsInfoAsync(long gameSubTypeId,
            int contestInstanceId, int userLevel, int highScoresLimit)
        {
            // Every include and show flag is fixed to true and nextUsersLimit to 2; only the ids,
            // the user level and the high-score limit change from call to call.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<ContestInfoResponse>(
                _getContestInfoAddress, () => new ContestsInfoRequest
                {
                    gameSubTypeId = gameSubTypeId,
                    contestInstanceId = contestInstanceId,
                    gameTypeId = gameSubTypeId,
                    includePrizesDistribution = true,
                    includeTargetScores = true,
                    showContestInfo = true,
                    showOtherContests = true,
                    highScoresLimit = highScoresLimit,
                    userLevel = userLevel,
                    nextUsersLimit = 2
                });
        }

        public Task<WinningHistoryResponse> GetWinningsAsync()
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<WinningHistoryResponse>(
                _getWinningsAddress, () => new
                {
                });
        }

        /// <summary>
        /// The user id is sent as contactId, and the token comes back as a plain string.
        /// </summary>
        public Task<string> GetContactTokenAsync(long userId)
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<string>(_getContactTokenAddress,
                () => new GetContactTokenRequest
                {
                    contactId = userId
                });
        }
    }
}
