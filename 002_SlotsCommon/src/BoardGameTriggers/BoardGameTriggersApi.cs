/*
 * Reads board game progress from the trigger server for one game type. Unlike the APIs that cache
 * their addresses, this one builds the GET address on each call, because the path embeds
 * gameType.String() after client/progress/. The body is an empty object sent as form content.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using static Slots.Common.API.Model.BoardGameTrigger.BoardGameType;


namespace Slots.Common.API
{
    public class BoardGameTriggersApi : ApiBaseWithSessionCheck, IBoardGameTriggersApi
    {
        public BoardGameTriggersApi(IRequestConveyorWithSessionCheck requestConveyor) 
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.BoardGameTrigger))
        {
        }

        public async Task<BoardGameProgressResponse> GetProgress(BoardGameType gameType)
        {
            return await RequestConveyor.MakeRequestAsync<BoardGameProgressResponse>(
                CreateAddressGet($"client/progress/{gameType.String()}").WithExpectNullData(), 
                () => new object(), 
                contentType: ApiCommunication.Network.Communication.FormContentType
            );
        }
    }
}
