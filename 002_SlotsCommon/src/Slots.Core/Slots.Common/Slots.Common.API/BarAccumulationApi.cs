/*
 * Reads board-game progress for one game type from the bar-accumulation service through the
 * session-checking conveyor. The address is built per call from the game type, and the payload is
 * an empty object.
 */
using ApiCommunication.Network;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class BarAccumulationApi : ApiBaseWithSessionCheck, IBarAccumulationApi
	{
		public BarAccumulationApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.BarAccumulation))
		{
		}

		public async Task<BoardGameProgressResponse> GetProgressAsync(BoardGameType gameType)
		{
			// gameType.String() forms the last path segment, and the address carries
			// WithExpectNullData.
			RpcAddress address = CreateAddressGet("progress/" + gameType.String()).WithExpectNullData();
			return await base.RequestConveyor.MakeRequestAsync<BoardGameProgressResponse>(address, () => new object()).ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
