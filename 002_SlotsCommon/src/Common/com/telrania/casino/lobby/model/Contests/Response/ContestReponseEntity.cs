/*
 * Generic result wrapper holding an untyped result object and an integer code; callers cast result
 * themselves.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ResponseEntity")]
	public class ContestReponseEntity
	{
		public object result { get; set; }

		public int resultCode { get; set; }

		public ContestReponseEntity()
		{
		}
	}
}
