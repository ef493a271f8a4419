/*
 * Calls bingo-board info, daub and collect endpoints through the session-checking conveyor. Each
 * call formats its path from album and card ids and builds a new address every time. Every body
 * delegate returns a bare object passed through an empty action, so no field is sent.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BingoBoard;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class BingoBoardApi : ApiBaseWithSessionCheck, IBingoBoardApi
	{
		/// <summary>
		/// Template with one slot; for example, albumId 7 gives "boards/7/info".
		/// </summary>
		private const string GetConfigAddress = "boards/{0}/info";

		/// <summary>
		/// Template with two slots; for example, albumId 7 and cardId 12 give "boards/7/daub/12".
		/// </summary>
		private const string DaubAddress = "boards/{0}/daub/{1}";

		private const string CollectAddress = "boards/{0}/collect";

		public BingoBoardApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.BingoBoard))
		{
		}

		public Task<BingoBoardConfigResponse> GetConfigAsync(int albumId)
		{
			// The info call is a GET; daub and collect are POSTs.
			string addressGet = string.Format(GetConfigAddress, albumId);
			return base.RequestConveyor.MakeRequestAsync<BingoBoardConfigResponse>(CreateAddressGet(addressGet), delegate
			{
				object obj = new object();
				((System.Action<object>)delegate(object request)
				{
				})(obj);
				return obj;
			});
		}

		public Task<BingoBoardDaubResponse> DaubAsync(int albumId, long cardId)
		{
			string addressPost = string.Format(DaubAddress, albumId, cardId);
			return base.RequestConveyor.MakeRequestAsync<BingoBoardDaubResponse>(CreateAddressPost(addressPost), delegate
			{
				object obj = new object();
				((System.Action<object>)delegate(object request)
				{
				})(obj);
				return obj;
			});
		}

		public Task<BingoBoardCollectResponse> CollectAsync(int albumId)
		{
			// Only the album id identifies what is collected; no card id is used.
			string addressPost = string.Format(CollectAddress, albumId);
			return base.RequestConveyor.MakeRequestAsync<BingoBoardCollectResponse>(CreateAddressPost(addressPost), delegate
			{
				object obj = new object();
				((System.Action<object>)delegate(object request)
				{
				})(obj);
				return obj;
			});
		}
	}
}
