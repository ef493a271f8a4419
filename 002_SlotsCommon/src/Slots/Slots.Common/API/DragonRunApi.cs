/*
 * Calls the DragonRun server for the current board state, a board step, milestone data and the
 * side-panel summary. All four addresses are built once in the constructor, and each method
 * forwards to the session-checking conveyor with form-urlencoded content. Only the step result is
 * post-processed, so that its finish-board rewards hold reparsed JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardGame;
using Slots.Common.API.Model.DragonRun.DTO;
using Slots.Common.Network;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API;

public class DragonRunApi : ApiBaseWithSessionCheck, IDragonRunApi
{
    private static readonly string RelativeAddressProgress = "user/progress";
    private readonly RpcAddress _currentStateAddress;
    private readonly RpcAddress _milestonesAddress;

    private static readonly string RelativeAddressSpin = "user/step";
    private readonly RpcAddress _getSpinResultAddress;

    private static readonly string RelativeAddressMilestone = "milestones";

    private static readonly string GameInfoForLeftSidePanelAddress = "bar/info";

    private readonly RpcAddress _gameInfoForLeftSidePanelAddress;

    public DragonRunApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.DragonRun))
    {
        _currentStateAddress = CreateAddressGet(RelativeAddressProgress);
        // The only POST address, used by GetSpinResultAsync, whose body carries the board id.
        _getSpinResultAddress = CreateAddressPost(RelativeAddressSpin);
        _milestonesAddress = CreateAddressGet(RelativeAddressMilestone);
        _gameInfoForLeftSidePanelAddress = CreateAddressGet(GameInfoForLeftSidePanelAddress);
    }

    public Task<DragonRunCurrentStateResponse> GetCurrentStateAsync()
    {
        return RequestConveyor.MakeRequestAsync<DragonRunCurrentStateResponse>(_currentStateAddress,
            () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    /// <summary>
    /// boardId is sent as the boardId field of a BoardGameRequest, and the awaited response then
    /// passes through ProcessingResponseAsync.
    /// </summary>
    public async Task<DragonRunSpinResponse> GetSpinResultAsync(int boardId)
    {
        var result = await RequestConveyor.MakeRequestAsync<DragonRunSpinResponse>(_getSpinResultAddress,
            () => new BoardGameRequest { boardId = boardId },
            contentType: ApiFormat.FormUrlEncodedX);

        return ProcessingResponseAsync(result);
    }

    /// <summary>
    /// Runs synchronously and changes the response in place. Rewards with SkuId Collectibles keep
    /// SkuData as deserialized, and every other reward has SkuData turned into text and reparsed
    /// with JToken.Parse. If FinishBoardReward or its Rewards is null, the response comes back
    /// unchanged.
    /// </summary>
    private DragonRunSpinResponse ProcessingResponseAsync(DragonRunSpinResponse response)
    {
        if (response.FinishBoardReward?.Rewards is not null)
            foreach (var reward in response.FinishBoardReward?.Rewards)
                if (reward.SkuId != SkuId.Collectibles) reward.SkuData = Newtonsoft.Json.Linq.JToken.Parse(reward.SkuData.ToString());

        return response;
    }
    
    public Task<DragonRunMilestonesResponse> GetMilestonesData()
    {
        return RequestConveyor.MakeRequestAsync<DragonRunMilestonesResponse>(_milestonesAddress,
            () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<DragonRunLeftSidePanelInfoResponse> GetGameInfoForLeftSidePanelAsync()
    {
        return RequestConveyor.MakeRequestAsync<DragonRunLeftSidePanelInfoResponse>(_gameInfoForLeftSidePanelAddress,
            () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
