/*
 * Asks the SkipCards server how many skip cards the current user has for a given game, building
 * the route from the session's user id and the game name.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SkipCard;
using Slots.Common.Network;

namespace Slots.Common.API;

public class SkipCardApi : ApiBaseWithSessionCheck, ISkipCardApi
{
    /// <summary>
    /// Filled with the user's database id and then the game name; for example, user 12 and game
    /// slotA give cards/count/12/slotA.
    /// </summary>
    private static readonly string CardsCount = "cards/count/{0}/{1}";

    private readonly IGameSession _gameSession;

    public SkipCardApi(IGameSession gameSession, RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor)
        : base(requestConveyor, new EmptyServerCommunicator(ServerType.SkipCards))
    {
        _gameSession = gameSession;
    }

    public Task<SkipCardsCountResponse> GetSkipCardsCountAsync(string game)
    {
        // SessionInfo is read from the game session on each call, not cached at construction, so
        // it must be set by the time this runs.
        var requestRoute = CreateAddressGet(string.Format(CardsCount, _gameSession.SessionInfo.userDbId, game));

        return RequestConveyor.MakeRequestAsync<SkipCardsCountResponse>(requestRoute,
            () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
