/*
 * Response wrapper holding a single Result string.
 */
using Newtonsoft.Json.Linq;

namespace Slots.Common.API.Model.EventStream
{
	public class EsEventsResponse
	{
		public string Result { get; set; }
	}
}
